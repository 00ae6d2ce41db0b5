/*
 * Points LogManager.LogFolder at a fresh temporary folder for each test, then checks the text that
 * a named logger and a performance measurement write there. Dispose restores the previous folder
 * and deletes the temporary one. xUnit creates a new instance for each test, so each test gets its
 * own folder.
 */
using System;
using System.IO;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The log utility writes each named log to its file in LogManager.LogFolder.
    /// </summary>
    public class LogUtilityTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "logutility-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Read when the object is built, before the constructor body changes the folder, so
        /// Dispose can put the old folder back.
        /// </summary>
        private readonly string _oldFolder = LogManager.LogFolder;

        public LogUtilityTests()
        {
            LogManager.LogFolder = _folder;
        }

        public void Dispose()
        {
            LogManager.LogFolder = _oldFolder;
            if (Directory.Exists(_folder))
            {
                Directory.Delete(_folder, true);
            }
        }

        [Fact]
        public void ErrorWithExceptionIsWrittenToTheLoggersFile()
        {
            // The format argument fills {0}, and the exception's type and message are written
            // along with the level and the logger name.
            LogManager.GetLogger("Test_Logger").Error(new InvalidOperationException("port closed"), "Read failed: {0}", "COM3");

            string text = File.ReadAllText(Path.Combine(_folder, "Test_Logger.log"));
            Assert.Contains("[ERROR] [Test_Logger] Read failed: COM3", text);
            Assert.Contains("InvalidOperationException: port closed", text);
        }

        [Fact]
        public void StoppedMeasurementWritesItsSubOperationAndResultToThePerformanceLog()
        {
            IPerformanceMeasurer measurer = PerformanceMeasure.StartNew(new OperationInfo(OperationType.Import, "Import radio"));
            using (measurer.StartAutomaticSubMeasurer(new OperationInfo(OperationType.Query, "Get Radio").AddOrUpdateParameter("Serial", "123ABC")))
            {
            }

            measurer.OperationInfo.Fail(new TimeoutException("no reply"));
            measurer.Stop();
            // Stop is called twice, yet the log holds exactly two lines, so the second call writes
            // nothing.
            measurer.Stop();

            string[] lines = File.ReadAllLines(Path.Combine(_folder, PerformanceMeasure.PerformanceLoggerName + ".log"));
            Assert.Equal(2, lines.Length);
            Assert.Contains("[Import] Import radio > [Query] Get Radio (Serial=123ABC) - ", lines[0]);
            Assert.Contains("failed TimeoutException: no reply", lines[1]);
        }
    }
}
