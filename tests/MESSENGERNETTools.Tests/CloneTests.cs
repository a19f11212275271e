/*
 * Checks that Clone deep-copies a message, a key request and a key response. Values come over
 * equal, while arrays, lists, list entries and the meta message are new objects.
 */
using System.Collections.Generic;
using EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools;
using EVVETIA.Wireless.BLayer.WirelessTools;
using Xunit;

namespace MESSENGERNETTools.Tests
{
    public class CloneTests
    {
        [Fact]
        public void MessageCloneSharesNoArrays()
        {
            CM_DHSP msg = new CM_DHSP();
            msg.eMessageType = eMHAL_MSG_TYPE.MHAL_MSG_CLASS_HUB_START;
            msg.HubID = 6;
            // The meta class is set on a hub-start message only to check that the extended message
            // object is copied too.
            msg.CreateXMetaMsgClass((eLegacyMessageClass)0x1002);
            msg.Serialize();

            CM_DHSP copy = (CM_DHSP)msg.Clone();
            Assert.Equal(6, copy.HubID);
            Assert.Equal(msg.BinPayload, copy.BinPayload);
            Assert.NotSame(msg.BinPayload, copy.BinPayload);
            Assert.Equal((eLegacyMessageClass)0x1002, copy.MetaDataMessage.GetMessageClass());
            Assert.NotSame(msg.MetaDataMessage, copy.MetaDataMessage);
        }

        [Fact]
        public void RequestCloneSharesNoArrays()
        {
            KeyMsgRequest request = new KeyMsgRequest();
            request.RoomNumber = "204";
            request.RoomList = new[] { "204", "205" };
            request.ElevatorMask = new byte[] { 1, 2 };

            KeyMsgRequest copy = (KeyMsgRequest)request.Clone();
            Assert.Equal("204", copy.RoomNumber);
            Assert.Equal(request.RoomList, copy.RoomList);
            // Equal and NotSame together mean the same contents in a new array.
            Assert.NotSame(request.RoomList, copy.RoomList);
            Assert.NotSame(request.ElevatorMask, copy.ElevatorMask);
        }

        [Fact]
        public void ResponseCloneSharesNoArrays()
        {
            KeyMsgResponse response = new KeyMsgResponse();
            response.KeycardGUID = new byte[] { 9, 8 };
            // SecKeysRightsBuffer is indexed without being assigned, so a new response already
            // holds the array.
            response.SecKeysRightsBuffer[0] = "rights";
            response.ListTransactionHistory = new List<TransactionStatusHistory> { new TransactionStatusHistory() };

            KeyMsgResponse copy = (KeyMsgResponse)response.Clone();
            Assert.Equal(response.KeycardGUID, copy.KeycardGUID);
            Assert.NotSame(response.KeycardGUID, copy.KeycardGUID);
            Assert.Equal("rights", copy.SecKeysRightsBuffer[0]);
            Assert.NotSame(response.SecKeysRightsBuffer, copy.SecKeysRightsBuffer);
            Assert.Single(copy.ListTransactionHistory);
            // NotSame on the entry shows that the list's items are copied, not only the list.
            Assert.NotSame(response.ListTransactionHistory[0], copy.ListTransactionHistory[0]);
        }
    }
}
