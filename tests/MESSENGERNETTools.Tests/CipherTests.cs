/*
 * Checks that CCipher encryption of a serialized 64-byte hub-start message keeps its length,
 * changes its bytes and is undone by decryption with the same key.
 */
using EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools;
using Xunit;

namespace MESSENGERNETTools.Tests
{
    public class CipherTests
    {
        [Fact]
        public void EncodeChangesMessageAndDecodeRestoresIt()
        {
            CM_DHSP msg = new CM_DHSP();
            msg.eMessageType = eMHAL_MSG_TYPE.MHAL_MSG_CLASS_HUB_START;
            msg.HubID = 3;
            msg.TransactionID = 99;
            msg.Serialize();
            byte[] original = msg.BinPayload;
            // Encoding works in place through ref, so a clone keeps the original for the final
            // comparison.
            byte[] message = (byte[])original.Clone();

            CCipher cipher = new CCipher();
            uint[] key = new uint[4];
            cipher.MakeKey(new byte[] { 1, 2, 3, 4, 5, 6 }, 0x1234, 3, ref key);

            Assert.True(cipher.EncodeMessage(ref message, ref key));
            Assert.Equal(64, message.Length);
            Assert.NotEqual(original, message);
            Assert.True(cipher.DecodeMessage(ref message, ref key));
            Assert.Equal(original, message);
        }
    }
}
