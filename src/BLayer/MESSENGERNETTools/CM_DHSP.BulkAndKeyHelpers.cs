using System;
using System.Globalization;
using System.Runtime.InteropServices;

namespace EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools
{
    public partial class CM_DHSP : CBaseWorkingClass, ICloneable
    {
        /// <summary>
        /// True for the types that SerializeBulkMsg serializes: their header and payload sit in
        /// the bulk member of the message union.
        /// </summary>
        private bool IsBulkMsg(eMHAL_MSG_TYPE eMsgType)
        {
            switch (eMsgType)
            {
                case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_COMISSION_HUB:
                case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERROGATE:
                case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_DEVICE_STATUS:
                case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_GET_LOCK_STATS:
                case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERNAL_GET_HUB_INFO:
                case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_FIRMWARE_STATUS:
                case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_FIRMWARE_XSTATUS:
                case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_META_ATTRIBUTS:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The key bytes of a key-update body: the first keyLen of its 24 bytes.
        /// </summary>
        public byte[] KeyData
        {
            get
            {
                MHAL_KEYDATA keyData = DHSPMsg.MHAL_msg.msg.MHAL_msg.keyData;
                byte[] keyBytes = Serialize(keyData, Marshal.SizeOf(keyData));
                byte[] result = new byte[Math.Min(keyData.keyLen, 24u)];
                Array.Copy(keyBytes, result, result.Length);
                return (result);
            }
        }

        /// <summary>
        /// Fills the bulk hub statistics body: the filled lock slots, the device count and the
        /// uptime in seconds. A lock value or RSSI outside a signed byte throws OverflowException.
        /// </summary>
        public void SetHubStatsStatus(ref HubStatsStatus objHubStatsStatus)
        {
            MHAL_HUBSTATS_STATUS hubStats = new MHAL_HUBSTATS_STATUS();
            hubStats.data = new MHAL_LOCK_STATS[32];
            for (int i = 0; i < objHubStatsStatus.lockStatsData.Length; i++)
            {
                LockStats lockStats = objHubStatsStatus.lockStatsData[i];
                if (lockStats == null) continue;
                hubStats.data[i].RegDateTime = lockStats.RegDateTime;
                hubStats.data[i].deviceID = lockStats.deviceID;
                hubStats.data[i].OfflineCT = lockStats.OfflineCT;
                hubStats.data[i].PollMissCT = lockStats.PollMissCT;
                hubStats.data[i].RSSIHubValue = Convert.ToSByte(lockStats.RSSIHubValue);
                hubStats.data[i].LockValue = Convert.ToSByte(lockStats.LockValue);
            }
            hubStats.numDevices = objHubStatsStatus.numDevices;
            hubStats.uptimeSeconds = (uint)(((objHubStatsStatus.numOfDaysUp * 24 + objHubStatsStatus.numOfHoursUp) * 60
                + objHubStatsStatus.numOfMinUp) * 60 + objHubStatsStatus.numOfSecsUp);
            DHSPMsg.MHAL_msg.bulk.MHAL_msg.hubSTATSStatus = hubStats;
        }

        /// <summary>
        /// Key reference text: property, level, index, sequence, type and ID, then the key time
        /// to the minute, joined by dashes.
        /// </summary>
        private string MakeKeyREF(byte keyLevel, byte keyID, byte keyType, UInt16 keyIndex, UInt16 keySequence, DateTime newKeyTime, UInt16 propertyID)
        {
            return (String.Format(CultureInfo.InvariantCulture, "{0}-{1}-{2}-{3}-{4}-{5}-{6:yyyyMMddHHmm}",
                propertyID, keyLevel, keyIndex, keySequence, keyType, keyID, newKeyTime));
        }
    }
}
