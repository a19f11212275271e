using System;
using EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools;
using Xunit;

namespace MESSENGERNETTools.Tests
{
    public class DhspMessageTests
    {
        private static readonly byte[] HubMac = { 0x00, 0x1A, 0x2B, 0x3C, 0x4D, 0x5E };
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

        [Fact]
        public void HubStartSerializesTo64BytesAndDecodesBack()
        {
            CM_DHSP msg = NewHubStart();
            Assert.Equal(eCM_DHSP_ErrorCodes.DHSP_VALID, msg.Serialize());
            Assert.Equal(64, msg.BinPayload.Length);

            CM_DHSP decoded = new CM_DHSP();
            decoded.BinPayload = msg.BinPayload;
            Assert.Equal(eCM_DHSP_ErrorCodes.DHSP_VALID, decoded.DeSerialize());
            Assert.Equal(eMHAL_MSG_TYPE.MHAL_MSG_CLASS_HUB_START, decoded.eMessageType);
            Assert.Equal(17, decoded.HubID);
            Assert.Equal(4242u, decoded.TransactionID);
            Assert.Equal(HubMac, decoded.HubMACAddress);
            Assert.Equal(Timestamp, decoded.dtMsgTimestamp);
        }

        [Fact]
        public void XmlPayloadOfNewMessageIsItsHexTextAndDecodesBack()
        {
            string hex = NewHubStart().XmlPayload;
            Assert.Equal(64 * 3 - 1, hex.Length);

            CM_DHSP decoded = new CM_DHSP();
            decoded.XmlPayload = hex;
            Assert.Equal(eCM_DHSP_ErrorCodes.DHSP_VALID, decoded.DeSerializeHeader());
            Assert.Equal(eMHAL_MSG_TYPE.MHAL_MSG_CLASS_HUB_START, decoded.eMessageType);
            Assert.Equal(17, decoded.HubID);
            Assert.Equal(4242u, decoded.TransactionID);
            Assert.Equal(Timestamp, decoded.dtMsgTimestamp);
        }
    }
}
