/*
 * Runs CM_DHSP's built-in structure checks and reads the text report they produce. Each check
 * returns true, and TestAll and TestMichel return report strings that are matched against fixed
 * lines.
 */
using EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools;
using Xunit;

namespace MESSENGERNETTools.Tests
{
    public class SelfTestReportTests
    {
        [Fact]
        public void TestAllReportsEveryStructureSerializedAndDeserialized()
        {
            string report = new CM_DHSP().TestAll();
            Assert.Contains("**** All structures serialized OK", report);
            Assert.Contains("MHAL_DHSP_SER Full DESerialized OK", report);
            Assert.Contains("MHAL_DHSP_SER_EXT Full DESerialized OK", report);
            // The report must end with the main deserialization line followed by two newlines.
            Assert.EndsWith("****** MAIN structures deSerialization OK.\n\n", report);
        }

        [Fact]
        public void StructureChecksAllSucceed()
        {
            CM_DHSP msg = new CM_DHSP();
            msg.TestMarshalling();
            Assert.True(msg.TestMHAL_DHSP_MSGTYPE_UNION());
            Assert.True(msg.TestMHAL_DHSP_MSG_UNION());
            Assert.True(msg.TestMHAL_HUB_COMMISSION());
            Assert.True(msg.TestMHAL_KEYDATA());
            Assert.True(msg.TestMHALHeader());
            Assert.True(msg.TestMHAL_DHSP_BULK_MSG_UNION());
            Assert.True(msg.TestDHSPBulkStucture());
            Assert.True(msg.TestDHSPStructure());
            // Lines are joined with \r\n, and there is no line break after the last one.
            Assert.Equal("MHAL_msgType SIZE = 4\r\nMHAL_signature SIZE = 4\r\nMHAL_HEADER SIZE = 28\r\nMHAL_HUB_COMMISSION SIZE = 114", msg.TestMichel());
        }
    }
}
