using System;

namespace EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools
{
    /// <summary>
    /// Status of a hub and its devices, as CM_DHSP.SetDeviceStatus puts it in a device-status
    /// message. arDeviceInfo must hold 32 entries.
    /// </summary>
    [Serializable]
    public class DeviceStatus
    {
        public uint hubDate;
        public ushort numDevices;
        public byte majorVer;
        public byte minorVer;
        public DeviceInfo[] arDeviceInfo;
    }

    [Serializable]
    public class DeviceInfo
    {
        public ushort deviceID;
        public byte deviceType;
        public byte pendingMsgs;
        public byte commStatus;
        public uint eStatus;
        public DateTime LastComm;
    }
}
