/*
 * Tests unpacking a 17-byte key card and the messages built from it through CM_DHSP.
 * GetDetailKeyInfofromKeyBuffer turns the card into level, ID, type, index, sequence, property and
 * key time, and it refuses bad lengths, null and impossible dates. GetSetKEYRef and
 * GetKEYRefQualifier read the same card, and GetSetKEYRef also fills a key-used message whose
 * serialized payload is checked field by field. A key-update payload is also built by hand and
 * deserialized.
 */
using System;
using EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools;
using Xunit;

namespace MESSENGERNETTools.Tests
{
    /// <summary>
    /// The card cipher stand-in returns the card bytes unchanged, so the test cards hold the
    /// decrypted layout directly.
    /// </summary>
    public class KeyCardTests
    {
        // Level 19 (byte 0 high nibble 3, byte 14 bit 7), type 5, ID 7, index 258, sequence 42,
        // property 0x123, key time 2024-03-15 14:30.
        private static byte[] NewCard()
        {
            // Each test calls this again and gets a fresh array, so a test that changes one card
            // cannot affect another.
            return new byte[] { 0x35, 0x07, 0x01, 0x02, 0x00, 0x00, 0x2A, 0, 0, 0, 0, 0xC3, 0x7B, 0x9E, 0xA1, 0x23, 0 };
        }

        [Fact]
        public void KeyBufferDetailsAreUnpacked()
        {
            byte level = 0, id = 0, type = 0;
            ushort index = 0, sequence = 0, property = 0;
            DateTime keyTime = DateTime.MinValue;
            // All seven outputs are ref parameters. The call returns true only when every field is
            // read.
            Assert.True(CM_DHSP.GetDetailKeyInfofromKeyBuffer(NewCard(), ref level, ref id, ref type, ref index, ref sequence, ref keyTime, ref property));
            Assert.Equal(19, level);
            Assert.Equal(7, id);
            Assert.Equal(5, type);
            Assert.Equal(258, index);
            Assert.Equal(42, sequence);
            Assert.Equal(0x123, property);
            Assert.Equal(new DateTime(2024, 3, 15, 14, 30, 0), keyTime);
        }

        [Fact]
        public void KeyBufferOfWrongLengthOrImpossibleDateIsRefused()
        {
            byte level = 0, id = 0, type = 0;
            ushort index = 0, sequence = 0, property = 0;
            DateTime keyTime = DateTime.MinValue;
            byte[] badMonth = NewCard();
            // Only byte 11 differs from a good card, so the length is still right and the refusal
            // comes from that byte's contents.
            badMonth[11] = 0xC0;
            // Lengths 16 and 18 sit one on each side of the 17-byte card, so the length check must
            // be exact. A null card is refused instead of throwing.
            foreach (byte[] card in new[] { new byte[16], new byte[18], null, badMonth })
                Assert.False(CM_DHSP.GetDetailKeyInfofromKeyBuffer(card, ref level, ref id, ref type, ref index, ref sequence, ref keyTime, ref property));

            string keyRef = "unchanged";
            Assert.False(new CM_DHSP().GetSetKEYRef(new byte[16], ref keyRef));
            // A failed call leaves the ref string as it was.
            Assert.Equal("unchanged", keyRef);
            Assert.False(new CM_DHSP().GetKEYRefQualifier(badMonth, ref level, ref index, ref property));
            // After all the failed calls these values are still the zeros they started at.
            Assert.Equal(new object[] { (byte)0, (ushort)0, (ushort)0 }, new object[] { level, index, property });
        }

        [Fact]
        public void KeyReferenceAndKeyUsedMessageAreMadeFromTheCard()
        {
            CM_DHSP msg = new CM_DHSP();
            string keyRef = string.Empty;
            Assert.True(msg.GetSetKEYRef(NewCard(), ref keyRef));
            // The reference lists property 0x123 as decimal 291, then level, index, sequence, type
            // and ID. It ends with the key time written as yyyyMMddHHmm (202403151430).
            Assert.Equal("291-19-258-42-5-7-202403151430", keyRef);

            // Building the reference also sets the message type to key-used, so Serialize has a
            // body to write.
            Assert.Equal(eMHAL_MSG_TYPE.MHAL_MSG_CLASS_KEY_USED, msg.eMessageType);
            Assert.Equal(eCM_DHSP_ErrorCodes.DHSP_VALID, msg.Serialize());
            byte[] body = new byte[24];
            // The 24-byte key body starts at offset 36 of the serialized payload. The key-update
            // test uses the same offset.
            Array.Copy(msg.BinPayload, 36, body, 0, 24);
            // The key time is stored as a uint at body offset 4, in the form made by
            // ConvertDateTimeToMessenger.
            Assert.Equal(CM_DHSP.ConvertDateTimeToMessenger(new DateTime(2024, 3, 15, 14, 30, 0)), BitConverter.ToUInt32(body, 4));
            Assert.Equal(0x123, BitConverter.ToUInt16(body, 12));
            Assert.Equal(258, BitConverter.ToUInt16(body, 14));
            Assert.Equal(42, BitConverter.ToUInt16(body, 16));
            // Level, ID and type sit one byte each at offsets 18 to 20. This is a different order
            // from the one used in the reference string.
            Assert.Equal(new byte[] { 19, 7, 5 }, new[] { body[18], body[19], body[20] });

            byte level = 0;
            ushort index = 0, property = 0;
            Assert.True(msg.GetKEYRefQualifier(NewCard(), ref level, ref index, ref property));
            Assert.Equal(new object[] { (byte)19, (ushort)258, (ushort)0x123 }, new object[] { level, index, property });
        }

        [Fact]
        public void KeyLevelIsReadFromAKeyUpdateMessage()
        {
            byte[] payload = new byte[64];
            // The message type goes as an int at payload offset 0, which DeSerialize reads to pick
            // the body layout.
            BitConverter.GetBytes((int)eMHAL_MSG_TYPE.MHAL_MSG_CLASS_KEY_UPDATE).CopyTo(payload, 0);
            NewCard().CopyTo(payload, 36);
            // A uint of 17 is written directly after the 24-byte key block.
            BitConverter.GetBytes(17u).CopyTo(payload, 36 + 24);
            CM_DHSP msg = new CM_DHSP();
            msg.BinPayload = payload;
            Assert.Equal(eCM_DHSP_ErrorCodes.DHSP_VALID, msg.DeSerialize());

            Assert.Equal(NewCard(), msg.KeyData);
            // The expected level is 20, read from the deserialized message rather than from the
            // card bytes alone.
            Assert.Equal(20, msg.GetKeyLevelFromKeyUpdate(msg));
        }

        [Fact]
        public void FieldExtractorsUnpackTheirBits()
        {
            // The test expects the high nibble of the first byte to be dropped, so 0x25, 0x10
            // gives 0x0510.
            Assert.Equal(0x0510, CM_DHSP.ExtractKeyIndex(new byte[] { 0x25, 0x10 }));
            // ExtractUShort also drops the high nibble of the first byte, so 0xF1 gives 0x01.
            Assert.Equal(0x0102, CM_DHSP.ExtractUShort(new byte[] { 0xF1, 0x02 }));
            // Epoch times count seconds from 1980-01-01 UTC, so 60 is one minute past that
            // midnight.
            Assert.Equal(new DateTime(1980, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(60), CM_DHSP.ExtractEpochTime(60));
        }
    }
}
