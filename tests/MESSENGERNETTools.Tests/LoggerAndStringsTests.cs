/*
 * Tests that the service logger appends each message as its own line to the file set in a static
 * path, and that the resource manager returns login-page text by token and language, with null for
 * a token it does not know.
 */
using System.IO;
using EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools;
using MessengerPMSWS;
using Xunit;

namespace MESSENGERNETTools.Tests
{
    public class LoggerAndStringsTests
    {
        [Fact]
        public void WriteLogAppendsLinesInOrder()
        {
            string path = Path.GetTempFileName();
            try
            {
                // The path is a static field, so every caller of WriteLog in the process shares
                // it.
                CMessengerPMSWSLogger.m_strFullPath = path;
                CMessengerPMSWSLogger.WriteLog("first request");
                CMessengerPMSWSLogger.WriteLog("second request");
                // Each call adds exactly one line after the earlier ones; nothing is overwritten.
                Assert.Equal(new[] { "first request", "second request" }, File.ReadAllLines(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void GetStringReadsLoginPageTextsAndGivesNullForUnknownToken()
        {
            Assert.Equal("Session Expired", EasyResourceManager.Instance.GetString("SessionExpired", eLanguages.English));
            // An unknown token gives null rather than an empty string or an exception.
            Assert.Null(EasyResourceManager.Instance.GetString("NoSuchToken", eLanguages.French));
        }
    }
}
