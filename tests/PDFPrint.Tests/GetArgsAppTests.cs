/*
 * Runs the program's entry point and LogHelper in-process and checks what reaches the log4net
 * file. Each test reads only what was appended after it began, or searches for a fresh GUID
 * marker, so lines from earlier runs cannot match.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;
using LogType = PDFPrint.LogHelper.LogType;

namespace PDFPrint.Tests
{
    public class GetArgsAppTests
    {
        // log4net.config (embedded in PDFPrint) writes here, relative to the program's folder.
        static readonly string LogFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log", "PDFPrint.log");

        [Fact]
        public void MainWithoutTheLocalPrintKeyLogsTheErrorAndRethrows()
        {
            // An empty registry of this test's own, so no localPrint key is found.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));

            // The earlier length lets the Substring below look only at lines this test caused.
            // ReadShared is needed because the logger keeps the file open.
            int logged = File.Exists(LogFile) ? Ui.ReadShared(LogFile).Length : 0;
            // The entry point of the assembly holding GetArgsApp.ThreadText, that is, the
            // program's Main.
            var main = typeof(GetArgsApp.ThreadText).Assembly.EntryPoint;
            // Invoke wraps whatever Main throws in TargetInvocationException.
            var thrown = Assert.Throws<TargetInvocationException>(() => main.Invoke(null, new object[] { new[] { "localprint://http://127.0.0.1:1/a.pdf" } }));

            Assert.IsType<NullReferenceException>(thrown.InnerException);
            string message = Regex.Escape(thrown.InnerException.Message);
            // The error line and the exception text on the next line must carry the same message.
            Assert.Matches("ERROR +PDFPrint.LogHelper - " + message + "\r?\nSystem.NullReferenceException: " + message, Ui.ReadShared(LogFile).Substring(logged));
        }

        [Fact]
        public void EachLogTypeWritesAtItsOwnLevel()
        {
            // The cast value 0 is included and, per the check below, must be written at DEBUG.
            var levels = new[] { LogType.FATAL, LogType.ERROR, LogType.WARN, LogType.INFO, LogType.DEBUG, (LogType)0 };
            foreach (var type in levels)
            {
                string marker = Guid.NewGuid().ToString();
                LogHelper.WriteLog(marker, type);
                // The overload with an exception must add the exception's type and message on the
                // following line.
                LogHelper.WriteLog(marker + "+", new InvalidOperationException("boom " + marker), type);

                string level = type == 0 ? "DEBUG" : type.ToString();
                string log = Ui.ReadShared(LogFile);
                Assert.Matches(level + @"\s+PDFPrint.LogHelper - " + marker + "\r?\n", log);
                Assert.Matches(level + @"\s+PDFPrint.LogHelper - " + marker + @"\+\r?\nSystem.InvalidOperationException: boom " + marker, log);
            }
        }
    }
}
