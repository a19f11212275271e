/*
 * Tests single CM_DHSP messages through each encoding: binary payload, hex text, extended buffer
 * with its header, Control4 request markup and reply, plus the static time, type and address
 * helpers. Most tests build a hub-start message with NewHubStart and check the decode with
 * AssertSameHubStart. The theory lists the error code each malformed buffer must give.
 */
using System;
using System.Text;
using EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools;
using Xunit;

namespace MESSENGERNETTools.Tests
{
    public class DhspMessageTests
    {
        private static readonly byte[] HubMac = { 0x00, 0x1A, 0x2B, 0x3C, 0x4D, 0x5E };
        /// <summary>
        /// Whole seconds; ConvertDateTimeToMessenger drops the fraction of a second, as
        /// TimeAndAddressHelpers checks.
        /// </summary>
        private static readonly DateTime Timestamp = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);

        private static CM_DHSP NewHubStart()
        {
            CM_DHSP msg = new CM_DHSP();
            msg.eMessageType = eMHAL_MSG_TYPE.MHAL_MSG_CLASS_HUB_START;
            msg.HubID = 17;
            msg.TransactionID = 4242;
            msg.HubMACAddress = HubMac;
            msg.dtMsgTimestamp = Timestamp;
            return msg;
        }

        /// <summary>
        /// Checks every field that NewHubStart sets.
        /// </summary>
        private static void AssertSameHubStart(CM_DHSP decoded)
        {
            Assert.Equal(eMHAL_MSG_TYPE.MHAL_MSG_CLASS_HUB_START, decoded.eMessageType);
            Assert.Equal(17, decoded.HubID);
            Assert.Equal(4242u, decoded.TransactionID);
            Assert.Equal(HubMac, decoded.HubMACAddress);
            Assert.Equal(Timestamp, decoded.dtMsgTimestamp);
        }

        [Fact]
        public void HubStartSerializesTo64BytesAndDecodesBack()
        {
            CM_DHSP msg = NewHubStart();
            Assert.Equal(eCM_DHSP_ErrorCodes.DHSP_VALID, msg.Serialize());
            // A hub-start message is 64 bytes, which the 63-byte case below shows is also the
            // smallest length DeSerialize accepts.
            Assert.Equal(64, msg.BinPayload.Length);

            CM_DHSP decoded = new CM_DHSP();
            decoded.BinPayload = msg.BinPayload;
            Assert.Equal(eCM_DHSP_ErrorCodes.DHSP_VALID, decoded.DeSerialize());
            AssertSameHubStart(decoded);
        }

        [Fact]
        public void XmlPayloadOfNewMessageIsItsHexTextAndDecodesBack()
        {
            string hex = NewHubStart().XmlPayload;
            // 64 bytes give 64 two-digit groups and 63 spaces, 64 × 3 − 1 = 191 characters. The
            // message was never serialized; reading XmlPayload produces the bytes.
            Assert.Equal(64 * 3 - 1, hex.Length);

            CM_DHSP decoded = new CM_DHSP();
            decoded.XmlPayload = hex;
            // Only the header is decoded here, so only header fields are checked.
            Assert.Equal(eCM_DHSP_ErrorCodes.DHSP_VALID, decoded.DeSerializeHeader());
            Assert.Equal(eMHAL_MSG_TYPE.MHAL_MSG_CLASS_HUB_START, decoded.eMessageType);
            Assert.Equal(17, decoded.HubID);
            Assert.Equal(4242u, decoded.TransactionID);
            Assert.Equal(Timestamp, decoded.dtMsgTimestamp);
        }

        [Fact]
        public void LockTimeSettingsTravelInASetLockTimeMessage()
        {
            CM_DHSP msg = new CM_DHSP();
            msg.eMessageType = eMHAL_MSG_TYPE.MHAL_MSG_CLASS_SETLOCK_TIME;
            msg.SetGetLockTimeCurrentTime = Timestamp;
            msg.SetGetLockTimeSet = 1;
            msg.SetGetGuestLevelsMask = 0x00F0F00F;
            msg.SetGetWakeUpInterval = 9;
            // The UTC offset is an unsigned 16-bit value; 0xFF88 checks that a value with the high
            // bit set comes back unchanged.
            msg.SetGetUTC_offset = 0xFF88;
            msg.Serialize();

            CM_DHSP decoded = new CM_DHSP();
            decoded.BinPayload = msg.BinPayload;
            Assert.Equal(eCM_DHSP_ErrorCodes.DHSP_VALID, decoded.DeSerialize());
            Assert.Equal(Timestamp, decoded.SetGetLockTimeCurrentTime);
            Assert.Equal(1, decoded.SetGetLockTimeSet);
            Assert.Equal(0x00F0F00Fu, decoded.SetGetGuestLevelsMask);
            Assert.Equal(9, decoded.SetGetWakeUpInterval);
            Assert.Equal(0xFF88, decoded.SetGetUTC_offset);
        }

        [Fact]
        public void ExpiryIsStoredRelativeToTheTimestamp()
        {
            CM_DHSP msg = NewHubStart();
            msg.dtMsgExpiryTimestamp = Timestamp.AddMinutes(90);
            msg.Serialize();

            // expiryTime is the third word of the header, which starts at offset 8.
            Assert.Equal(90u * 60, BitConverter.ToUInt32(msg.BinPayload, 16));
            // Decoding adds the stored 5400 seconds back onto the decoded timestamp.
            CM_DHSP decoded = new CM_DHSP();
            decoded.BinPayload = msg.BinPayload;
            decoded.DeSerialize();
            Assert.Equal(Timestamp.AddMinutes(90), decoded.dtMsgExpiryTimestamp);
        }

        /// <summary>
        /// 63 bytes is below the 64-byte minimum even for the hub-start word 0x1000. 16658 is no
        /// known type. Device status and interrogate need more than 64 bytes. 100 bytes is not a
        /// hub-start size. 100 bytes let a device status pass the size check, but it then fails
        /// when marshaled.
        /// </summary>
        [Theory]
        [InlineData(63, 0x1000, eCM_DHSP_ErrorCodes.DHSP_MESSAGE_TOO_SMALL)]
        [InlineData(64, 16658, eCM_DHSP_ErrorCodes.INVALID_MESSAGE_TYPE)]
        [InlineData(64, (int)eMHAL_MSG_TYPE.MHAL_MSG_CLASS_DEVICE_STATUS, eCM_DHSP_ErrorCodes.INVALID_MESSAGE_TYPE_SIZE)]
        [InlineData(64, (int)eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERROGATE, eCM_DHSP_ErrorCodes.INVALID_MESSAGE_TYPE_SIZE)]
        [InlineData(100, (int)eMHAL_MSG_TYPE.MHAL_MSG_CLASS_HUB_START, eCM_DHSP_ErrorCodes.INVALID_MESSAGE_TYPE_SIZE)]
        [InlineData(100, (int)eMHAL_MSG_TYPE.MHAL_MSG_CLASS_DEVICE_STATUS, eCM_DHSP_ErrorCodes.INVALID_MESSAGE_MARSHALING)]
        public void DeSerializeRejectsBuffersThatDoNotFitTheirType(int length, int typeWord, eCM_DHSP_ErrorCodes expected)
        {
            byte[] buffer = new byte[length];
            BitConverter.GetBytes(typeWord).CopyTo(buffer, 0);
            CM_DHSP msg = new CM_DHSP();
            msg.BinPayload = buffer;
            Assert.Equal(expected, msg.DeSerialize());
        }

        [Fact]
        public void DeviceAssignFlagsTellAJoinFromALeave()
        {
            CM_DHSP msg = new CM_DHSP();
            msg.eMessageType = eMHAL_MSG_TYPE.MHAL_MSG_CLASS_DEVICE_ASSIGN;
            // Flag 1 reads as a join and 2 as a leave.
            msg.DeviceJoiningFlag = 1;
            Assert.True(msg.DeviceAssignIsDeviceJoin);
            Assert.False(msg.DeviceAssignIsDeviceLeave);
            msg.DeviceJoiningFlag = 2;
            Assert.False(msg.DeviceAssignIsDeviceJoin);
            Assert.True(msg.DeviceAssignIsDeviceLeave);
        }

        [Fact]
        public void InterrogateSerializesOnlyAsABulkAuditMessage()
        {
            CM_DHSP msg = new CM_DHSP();
            msg.eMessageType = eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERROGATE;
            msg.HubID = 8;
            // Interrogate is a bulk type, so even with only a hub ID set it serializes to 512
            // bytes and decodes back.
            Assert.Equal(eCM_DHSP_ErrorCodes.DHSP_VALID, msg.Serialize());
            Assert.Equal(512, msg.BinPayload.Length);

            CM_DHSP decoded = new CM_DHSP();
            decoded.BinPayload = msg.BinPayload;
            Assert.Equal(eCM_DHSP_ErrorCodes.DHSP_VALID, decoded.DeSerialize());
            Assert.Equal(8, decoded.HubID);
        }

        [Fact]
        public void ExtendedMessageCarriesHeaderAndMessage()
        {
            CM_DHSP msg = NewHubStart();
            Assert.Equal(eCM_DHSP_ErrorCodes.DHSP_VALID, msg.SerializeExtended());
            byte[] extended = msg.BinEXTPayload;
            // The extended buffer is the extended header followed by the 64-byte message, and
            // GetMessageTypeExt reads the type from past that header.
            Assert.Equal(msg.BinExtHeaderPayload.Length + 64, extended.Length);
            Assert.Equal(eMHAL_MSG_TYPE.MHAL_MSG_CLASS_HUB_START, CM_DHSP.GetMessageTypeExt(extended));

            CM_DHSP decoded = new CM_DHSP();
            decoded.BinEXTPayload = extended;
            Assert.Equal(eCM_DHSP_ErrorCodes.DHSP_VALID, decoded.DeSerializeExtended());
            AssertSameHubStart(decoded);
            Assert.Equal(msg.BinExtHeaderPayload, decoded.BinExtHeaderPayload);
        }

        [Fact]
        public void ExtendedMessageReportsAnErrorOfItsHeaderOrMessage()
        {
            CM_DHSP msg = NewHubStart();
            msg.SerializeExtended();
            byte[] shortMessage = new byte[msg.BinExtHeaderPayload.Length + 10];
            msg.BinExtHeaderPayload.CopyTo(shortMessage, 0);
            CM_DHSP decoded = new CM_DHSP();
            decoded.BinEXTPayload = shortMessage;
            // A whole header followed by 10 bytes leaves too little for the message.
            Assert.Equal(eCM_DHSP_ErrorCodes.DHSP_MESSAGE_TOO_SMALL, decoded.DeSerializeExtended());

            CM_DHSP shortHeader = new CM_DHSP();
            shortHeader.BinPayload = msg.BinPayload;
            // A 10-byte extended buffer is shorter than the header, so the header cannot be read
            // and marshaling fails.
            shortHeader.BinEXTPayload = new byte[10];
            Assert.Equal(eCM_DHSP_ErrorCodes.INVALID_MESSAGE_MARSHALING, shortHeader.DeSerializeExtended());

            msg.eMessageType = eMHAL_MSG_TYPE.MHAL_MSG_CLASS_LOCK_SIGNAL_WEAK;
            // Lock-signal-weak is refused as an extended message type.
            Assert.Equal(eCM_DHSP_ErrorCodes.INVALID_MESSAGE_TYPE, msg.SerializeExtended());
        }

        [Fact]
        public void ExtendedBufferNoLongerThanItsHeaderLeavesPayloadAsItWas()
        {
            CM_DHSP msg = NewHubStart();
            msg.SerializeExtended();
            byte[] payload = msg.BinPayload;
            // A buffer no longer than the header holds no message, so BinPayload keeps the same
            // array instance.
            msg.BinEXTPayload = msg.BinExtHeaderPayload;
            Assert.Same(payload, msg.BinPayload);
        }

        [Fact]
        public void Control4PayloadDecodesBackToTheSameMessage()
        {
            CM_DHSP msg = NewHubStart();
            // ExternalDeviceID becomes the iddevice parameter, typed as a number because
            // C4SoapMessage types integer values that way.
            msg.ExternalDeviceID = 321;
            msg.Serialize();
            byte[] xml = msg.XmlC4Payload;
            // The markup ends with a zero byte; DeSerializeXMLRequest is given the text without
            // it.
            Assert.Equal(0, xml[xml.Length - 1]);
            string text = Encoding.UTF8.GetString(xml, 0, xml.Length - 1);
            Assert.StartsWith("<c4soap name=\"SendToDevice\" async=\"False\"><param name=\"iddevice\" type=\"number\">321</param>", text);

            CM_DHSP decoded = new CM_DHSP();
            Assert.Equal(eCM_DHSP_ErrorCodes.DHSP_VALID, decoded.DeSerializeXMLRequest(Encoding.UTF8.GetBytes(text)));
            AssertSameHubStart(decoded);
            Assert.Equal(321u, decoded.ExternalDeviceID);
        }

        [Fact]
        public void Control4ReplyDecodesOnlyWhenTrueAndShapedAsDhsp()
        {
            CM_DHSP msg = NewHubStart();
            msg.Serialize();
            // The reply carries the binary payload as Base64 in the value attribute of a DHSP
            // element.
            string value = Convert.ToBase64String(msg.BinPayload);

            CM_DHSP decoded = new CM_DHSP();
            Assert.Equal(eCM_DHSP_ErrorCodes.DHSP_VALID, decoded.DeSerializeXML(Encoding.UTF8.GetBytes("<c4soap result=\"true\"><DHSP value=\"" + value + "\"/></c4soap>")));
            AssertSameHubStart(decoded);

            // A false result, or an element with another name, is refused, and BinPayload stays
            // null.
            foreach (string reply in new[] { "<c4soap result=\"false\"><DHSP value=\"" + value + "\"/></c4soap>",
                                             "<c4soap result=\"true\"><Other value=\"" + value + "\"/></c4soap>" })
            {
                CM_DHSP refused = new CM_DHSP();
                Assert.Equal(eCM_DHSP_ErrorCodes.INVALID_MESSAGE_MARSHALING, refused.DeSerializeXML(Encoding.UTF8.GetBytes(reply)));
                Assert.Null(refused.BinPayload);
            }
        }

        [Fact]
        public void TimeAndAddressHelpers()
        {
            // 86400 seconds is one day after the messenger epoch.
            Assert.Equal(new DateTime(1980, 1, 2, 0, 0, 0, DateTimeKind.Utc), CM_DHSP.ConvertToDateTime(86400));
            // The 900 ms are dropped, leaving one day plus 61 seconds.
            Assert.Equal(86400u + 61, CM_DHSP.ConvertDateTimeToMessenger(new DateTime(1980, 1, 2, 0, 1, 1, 900, DateTimeKind.Utc)));
            // The type word is read little-endian; an unknown word, here the 16658 of the
            // rejection theory, gives MHAL_MSG_CLASS_LAST.
            Assert.Equal(eMHAL_MSG_TYPE.MHAL_MSG_CLASS_HUB_START, CM_DHSP.GetMessageType(new byte[] { 0x00, 0x10, 0, 0 }));
            Assert.Equal(eMHAL_MSG_TYPE.MHAL_MSG_CLASS_LAST, CM_DHSP.GetMessageType(new byte[] { 0x12, 0x41, 0, 0 }));
            // The spoofed address is 0x0F, 0x0F, then each of the two values as two bytes, high
            // byte first; a value over 65535 throws OverflowException.
            Assert.Equal(new byte[] { 0x0F, 0x0F, 0x01, 0x02, 0x03, 0x04 }, CM_DHSP.C4SpoofMACAddress(0x0102, 0x0304));
            Assert.Throws<OverflowException>(() => CM_DHSP.C4SpoofMACAddress(1, 65536));
        }
    }
}
