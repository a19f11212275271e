/*
 * Tests the bulk message types. It builds a device-status message and a hub-statistics message
 * from caller objects, reads random buffers of each bulk type back into the header, and checks the
 * extended meta-attribute message with its class and time-to-live rules. Each decode goes through
 * Decode, which fails the test unless DeSerialize reports the buffer valid.
 */
using System;
using System.Linq;
using EVVETIA.GEN.Tools;
using EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools;
using EVVETIA.Wireless.BLayer.WirelessTools;
using Xunit;

namespace MESSENGERNETTools.Tests
{
    public class BulkMessageTests
    {
        /// <summary>
        /// Shared by the status entries and the meta-attribute message, whose inner MessageTime
        /// must come back equal to it.
        /// </summary>
        private static readonly DateTime Timestamp = new DateTime(2024, 5, 6, 7, 8, 0, DateTimeKind.Utc);

        private static CM_DHSP Decode(byte[] payload)
        {
            CM_DHSP decoded = new CM_DHSP();
            decoded.BinPayload = payload;
            Assert.Equal(eCM_DHSP_ErrorCodes.DHSP_VALID, decoded.DeSerialize());
            return decoded;
        }

        /// <summary>
        /// Two locks, IDs 100 and 101, each with RSSI -60 and the given lock value; uptime is one
        /// day, 2 h, 3 min and 4 s. The lock value parameter lets a test push it past the
        /// signed-byte range.
        /// </summary>
        private static HubStatsInfo NewHubStats(int lockValue)
        {
            HubStatsInfo info = new HubStatsInfo();
            info.HubID = 12;
            info.EffectiveCT = 2;
            info.NoOfDaysUp = 1;
            info.HoursUp = 2;
            info.MinutesUp = 3;
            info.SecondsUp = 4;
            info.Device = new HubStatsDevice[2];
            for (int i = 0; i < 2; i++)
            {
                info.Device[i] = new HubStatsDevice();
                info.Device[i].DeviceID = 100 + i;
                info.Device[i].LockValue = lockValue;
                info.Device[i].RSSIHubValue = -60;
                info.Device[i].RegDateTime = 5000;
            }
            return info;
        }

        [Fact]
        public void DeviceStatusMessageRoundTrips()
        {
            DeviceStatus status = new DeviceStatus();
            status.hubDate = 77;
            status.numDevices = 2;
            status.majorVer = 3;
            // Filled to 32 entries, the count the device-status body expects, although numDevices
            // says 2.
            status.arDeviceInfo = new DeviceInfo[32];
            for (int i = 0; i < 32; i++)
            {
                status.arDeviceInfo[i] = new DeviceInfo();
                status.arDeviceInfo[i].deviceID = (ushort)(i + 1);
                status.arDeviceInfo[i].eStatus = 0x20;
                status.arDeviceInfo[i].LastComm = Timestamp;
            }

            CM_DHSP msg = new CM_DHSP();
            msg.eMessageType = eMHAL_MSG_TYPE.MHAL_MSG_CLASS_DEVICE_STATUS;
            msg.InitDeviceStatus();
            msg.SetDeviceStatus(ref status);
            msg.HubID = 9;
            msg.TransactionID = 31;
            Assert.Equal(eCM_DHSP_ErrorCodes.DHSP_VALID, msg.Serialize());
            // 576 bytes are the 36-byte prefix, the 428-byte status and 112 bytes of padding.
            Assert.Equal(576, msg.BinPayload.Length);

            CM_DHSP decoded = Decode(msg.BinPayload);
            Assert.Equal(9, decoded.HubID);
            Assert.Equal(31u, decoded.TransactionID);
            byte[] original = msg.BinPayload;
            decoded.Serialize();
            // Type, signature, header and the 428-byte status; the padding after them is not kept.
            Assert.Equal(original.Take(36 + 428), decoded.BinPayload.Take(36 + 428));
        }

        [Fact]
        public void LoadHubStatsBuildsAGetHubInfoMessage()
        {
            CM_DHSP msg = new CM_DHSP();
            // A lock value of -3 fits a signed byte, so the load succeeds and sets the
            // get-hub-info type.
            Assert.Equal(eCM_DHSP_ErrorCodes.DHSP_VALID, msg.LoadHubStats(NewHubStats(-3), new LogMessages()));
            Assert.Equal(eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERNAL_GET_HUB_INFO, msg.eMessageType);
            msg.Serialize();
            byte[] payload = msg.BinPayload;
            // The 32 lock slots of 12 bytes follow the 36-byte prefix; then numDevices and uptime.
            Assert.Equal(101, BitConverter.ToUInt16(payload, 36 + 12 + 4));
            // Slot 1, the second lock, starts at 36 + 12; its device ID at +4 holds 101 and its
            // RSSI at +10 reads -60 as a signed byte.
            Assert.Equal(-60, (sbyte)payload[36 + 12 + 10]);
            Assert.Equal(2, BitConverter.ToUInt16(payload, 36 + 384));
            // Uptime is ((1 × 24 + 2) × 60 + 3) × 60 + 4 = 93784 seconds, the same sum
            // SetHubStatsStatus computes.
            Assert.Equal(86400u + 2 * 3600 + 3 * 60 + 4, BitConverter.ToUInt32(payload, 36 + 386));

            // The HubID of the statistics reaches the message header.
            Assert.Equal(12, Decode(payload).HubID);
        }

        [Fact]
        public void LoadHubStatsReportsValuesOutOfRangeAsMarshalingErrors()
        {
            HubStatsInfo tooManyLocks = NewHubStats(1);
            // 33 entries are more than the 32 lock slots.
            tooManyLocks.EffectiveCT = 33;
            Assert.Equal(eCM_DHSP_ErrorCodes.INVALID_MESSAGE_MARSHALING, new CM_DHSP().LoadHubStats(tooManyLocks, new LogMessages()));
            // 200 is above 127, the largest signed byte, and Convert.ToSByte throws
            // OverflowException on it; the test expects the load to return a marshaling error
            // instead of throwing.
            Assert.Equal(eCM_DHSP_ErrorCodes.INVALID_MESSAGE_MARSHALING, new CM_DHSP().LoadHubStats(NewHubStats(200), new LogMessages()));
        }

        [Theory]
        [InlineData(eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERROGATE, 512)]
        [InlineData(eMHAL_MSG_TYPE.MHAL_MSG_CLASS_FIRMWARE_STATUS, 512)]
        [InlineData(eMHAL_MSG_TYPE.MHAL_MSG_CLASS_FIRMWARE_XSTATUS, 530)]
        [InlineData(eMHAL_MSG_TYPE.MHAL_MSG_CLASS_COMISSION_HUB, 575)]
        [InlineData(eMHAL_MSG_TYPE.MHAL_MSG_CLASS_GET_LOCK_STATS, 512)]
        public void BulkBuffersDecodeIntoTheBulkHeader(eMHAL_MSG_TYPE type, int length)
        {
            byte[] buffer = new byte[length];
            // Seeding Random with the length gives each case the same bytes on every run; only the
            // type, hub ID and transaction ID are then written over them.
            Random random = new Random(length);
            random.NextBytes(buffer);
            BitConverter.GetBytes((int)type).CopyTo(buffer, 0);
            // The header begins at offset 8: the hub ID sits 20 bytes into it and the transaction
            // ID 12 bytes in.
            BitConverter.GetBytes((ushort)4321).CopyTo(buffer, 8 + 20);
            BitConverter.GetBytes(987654u).CopyTo(buffer, 8 + 12);

            CM_DHSP decoded = Decode(buffer);
            // A collection while the message lives must find only real references in it.
            GC.Collect();
            Assert.Equal(type, decoded.eMessageType);
            Assert.Equal(4321, decoded.HubID);
            Assert.Equal(987654u, decoded.TransactionID);
            Assert.Equal(eCM_DHSP_ErrorCodes.DHSP_VALID, decoded.Serialize());
            // Serializing the decoded message gives back a buffer of the same length as its type's
            // buffer.
            Assert.Equal(length, decoded.BinPayload.Length);
        }

        /// <summary>
        /// The hub and device IDs become the inner header's GatewayID and DeviceID, and the
        /// time-to-live is the expiry minus the timestamp in minutes, as MetaDataMessageRoundTrips
        /// checks.
        /// </summary>
        private static CM_DHSP NewMetaDataMessage(int messageClass, int ttlMinutes)
        {
            CM_DHSP msg = new CM_DHSP();
            msg.CreateXMetaMsgClass((eLegacyMessageClass)messageClass);
            msg.eMessageType = eMHAL_MSG_TYPE.MHAL_MSG_CLASS_META_ATTRIBUTS;
            msg.HubID = 5;
            msg.DeviceID = 14;
            msg.TransactionID = 777;
            msg.dtMsgTimestamp = Timestamp;
            msg.dtMsgExpiryTimestamp = Timestamp.AddMinutes(ttlMinutes);
            return msg;
        }

        [Fact]
        public void MetaDataMessageRoundTrips()
        {
            CM_DHSP msg = NewMetaDataMessage(0x1001, 30);
            Assert.Equal(eCM_DHSP_ErrorCodes.DHSP_VALID, msg.Serialize());

            CM_DHSP decoded = Decode(msg.BinPayload);
            Assert.Equal(eMHAL_MSG_TYPE.MHAL_MSG_CLASS_META_ATTRIBUTS, decoded.eMessageType);
            Assert.Equal(777u, decoded.TransactionID);
            Assert.Equal((eLegacyMessageClass)0x1001, decoded.MetaDataMessage.GetMessageClass());
            XDHSP inner = decoded.MetaDataMessage.GetMessage();
            Assert.Equal(5, inner.GatewayID);
            Assert.Equal(14, inner.DeviceID);
            Assert.Equal(30, inner.MessageTTL);
            // The test sets neither the device type nor the six 0xff unique-ID bytes;
            // serialization supplies them.
            Assert.Equal(eDeviceTypes.DEV_TYPE_DOORHANDLE, inner.DeviceType);
            Assert.Equal(new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff }, inner.GatewayUniqueID);
            Assert.Equal(Timestamp, inner.MessageTime);
        }

        [Theory]
        [InlineData(0x1003, 30)]
        [InlineData(0x1002, 300)]
        [InlineData(0x1002, 1440)]
        public void MetaDataMessageRefusesOtherClassesAndLongTimeToLive(int messageClass, int ttlMinutes)
        {
            // 0x1003 fails with the 30-minute life that 0x1001 accepts, so its class is the cause;
            // 300 and 1440 minutes exceed 255, the largest value of the byte MessageTTL.
            Assert.Equal(eCM_DHSP_ErrorCodes.INVALID_MESSAGE_MARSHALING, NewMetaDataMessage(messageClass, ttlMinutes).Serialize());
        }
    }
}
