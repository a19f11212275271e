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
            Assert.EndsWith("****** MAIN structures deSerialization OK.\n\n", report);
        }
    }
}
