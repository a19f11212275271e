using System;

namespace EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools
{
    /// <summary>
    /// Hub statistics as the caller knows them: the hub, its uptime and one entry per lock.
    /// CM_DHSP.LoadHubStats turns them into a get-hub-info message.
    /// </summary>
    [Serializable]
    public class HubStatsInfo
    {
        public int HubID;
        /// <summary>
        /// Number of Device entries in use.
        /// </summary>
        public int EffectiveCT;
        public int NoOfDaysUp;
        public byte HoursUp;
        public byte MinutesUp;
        public byte SecondsUp;
        public HubStatsDevice[] Device;
    }

    /// <summary>
    /// Statistics of one lock of a hub.
    /// </summary>
    [Serializable]
    public class HubStatsDevice
    {
        public int DeviceID;
        public int LockValue;
        public int OfflineCT;
        public int PollMissedCT;
        public uint RegDateTime;
        public int RSSIHubValue;
    }

    /// <summary>
    /// Hub statistics in the ranges of the message: 32 lock slots, unfilled slots null.
    /// </summary>
    [Serializable]
    public class HubStatsStatus
    {
        public ushort numDevices;
        public ushort numOfDaysUp;
        public byte numOfHoursUp;
        public byte numOfMinUp;
        public byte numOfSecsUp;
        public LockStats[] lockStatsData;
    }

    [Serializable]
    public class LockStats
    {
        public ushort deviceID;
        public short LockValue;
        public ushort OfflineCT;
        public ushort PollMissCT;
        public uint RegDateTime;
        public short RSSIHubValue;
    }
}
