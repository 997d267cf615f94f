/*
 * Checks that LangString picks its text from the current UI culture and that WriteLog leaves the
 * exception's message in a file in the log folder.
 */
using System;
using System.Globalization;
using System.IO;
using DraleRix;
using Log;
using Xunit;

namespace Tests
{
    public class LangAndLogTests
    {
        [Theory]
        [InlineData("zh-CN", "在浏览器中打开")]
        [InlineData("en-US", "Open in browser")]
        public void InitFollowsUiLanguage(string culture, string expected)
        {
            // The culture is per-thread state that later tests on this thread would see, so it is
            // restored in finally.
            CultureInfo before = CultureInfo.CurrentUICulture;
            try
            {
                CultureInfo.CurrentUICulture = new CultureInfo(culture);
                Assert.Equal(expected, new LangString().Init().openInBrowser);
            }
            finally
            {
                CultureInfo.CurrentUICulture = before;
            }
        }

        [Fact]
        public void WriteLogAppendsExceptionToLogFolder()
        {
            // A fresh Guid makes the message unique, so a file from an earlier run cannot satisfy
            // the check.
            string message = "bridge failed " + Guid.NewGuid();
            ZALDANOLog.WriteLog(new InvalidOperationException(message));
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
            Assert.Contains(Directory.GetFiles(dir), f => File.ReadAllText(f).Contains(message));
        }
    }
}
