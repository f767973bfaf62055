/*
 * Tests the logger by writing a fresh GUID marker at each level and reading back the current
 * hour's log file. Only lines ending in that marker are kept, so other output in the file is
 * ignored. One test expects one timestamped line per level, in call order. The other narrows the
 * level setting, writes, then restores it.
 */
using System;
using System.IO;
using System.Linq;
using BkLogger;
using Xunit;

namespace BkLogger.Tests
{
    // The logger is a process-wide singleton, so every test of it stays in this one class.
    public class LoggerTests
    {
        private static string[] LinesWith(string marker)
        {
            // The same path the Logger builds, backslashes included.
            string logFile = System.Environment.CurrentDirectory + "\\Logs\\" + DateTime.Now.ToString("yyyyMMdd-HH") + ".log";
            // A new GUID per test means only this test's lines match.
            return File.ReadAllLines(logFile).Where(l => l.EndsWith(marker)).ToArray();
        }

        [Fact]
        public void EachLevelAppendsOneTimestampedLine()
        {
            string marker = Guid.NewGuid().ToString();
            Logger.Instance.Debug(marker);
            Logger.Instance.Info(marker);
            Logger.Instance.Warn(marker);
            Logger.Instance.Error(marker);

            string[] lines = LinesWith(marker);
            Assert.Equal(4, lines.Length);
            string[] levels = { "Debug", "Info", "Warn", "Error" };
            for (int i = 0; i < 4; i++)
            {
                // Each line must be exactly a date, a time, the bracketed level and the marker.
                Assert.Matches(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2} \[" + levels[i] + "] " + marker + "$", lines[i]);
            }
        }

        [Fact]
        public void SetLogLevelKeepsOnlyTheFlaggedLevels()
        {
            string marker = Guid.NewGuid().ToString();
            // With 12, only the Warn and Error lines are expected.
            Logger.Instance.SetLogLevel(12);
            try
            {
                Logger.Instance.Debug(marker);
                Logger.Instance.Info(marker);
                Logger.Instance.Warn(marker);
                Logger.Instance.Error(marker);
            }
            finally
            {
                // Restoring 15 in finally keeps every level enabled for later tests, even if a
                // write throws.
                Logger.Instance.SetLogLevel(15);
            }

            string[] lines = LinesWith(marker);
            Assert.Equal(2, lines.Length);
            Assert.Contains("[Warn] ", lines[0]);
            Assert.Contains("[Error] ", lines[1]);
        }
    }
}
