/*
 * Drives a real MainForm on the test thread. It sets controls by name, feeds addresses through
 * WndProc as WM_COPYDATA, and checks the list rows, their colours and the files that a printer
 * named "PDF" leaves in ~/PDF. Every test starts and ends with no config.xml, so saved settings
 * cannot leak between tests. Downloads are served by a LocalServer on port 8089.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using PDFPrint.Entity;
using PDFPrint.IBusiness;
using Xunit;

namespace PDFPrint.Tests
{
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// Two /Type/Page objects, which the renderer stub counts to send two pages per copy.
        /// </summary>
        const string TwoPagePdf = "%PDF-1.4\n1 0 obj<</Type/Catalog/Pages 2 0 R>>endobj\n"
            + "2 0 obj<</Type/Pages/Kids[3 0 R 4 0 R]/Count 2>>endobj\n"
            + "3 0 obj<</Type/Page/Parent 2 0 R/MediaBox[0 0 200 200]>>endobj\n"
            + "4 0 obj<</Type/Page/Parent 2 0 R/MediaBox[0 0 200 200]>>endobj\n"
            + "trailer<</Root 1 0 R>>\n%%EOF\n";

        static readonly string ConfigFile = Path.Combine(Application.StartupPath, "config.xml");

        // The printer stand-in (CUPS-PDF) writes each job as a PDF file here.
        static readonly string PrintedDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");

        public MainFormTests()
        {
            File.Delete(ConfigFile);
        }

        public void Dispose()
        {
            File.Delete(ConfigFile);
        }

        /// <summary>
        /// A click flips the state, so clicking only on a mismatch makes the call idempotent; a
        /// null Tag counts as off.
        /// </summary>
        static void SetAutoPrint(MainForm form, bool on)
        {
            var btnAuto = Ui.Button(form, "btnAuto");
            if (Convert.ToBoolean(btnAuto.Tag) != on)
            {
                btnAuto.PerformClick();
            }
        }

        static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");

        /// <summary>
        /// Jobs are told apart by comparing file lists taken before and after.
        /// </summary>
        static string[] Printed()
        {
            return Directory.Exists(PrintedDir) ? Directory.GetFiles(PrintedDir) : new string[0];
        }

        [Fact]
        public void CopyDataMessageAddsTheAddressAsAnInvoiceRow()
        {
            using (var form = Ui.OpenMainForm())
            {
                // Auto-print off keeps the row from being printed, so only its listing is checked.
                SetAutoPrint(form, false);
                Ui.SendCopyData(form, "localprint://http://127.0.0.1:1/job.pdf");

                var row = Ui.Find<ListView>(form, "listFiles").Items.Cast<ListViewItem>().Single();
                Assert.Equal("http://127.0.0.1:1/job.pdf", row.Text);
                Assert.Equal("发票", row.SubItems[1].Text);
            }
        }

        [Fact]
        public void AutoPrintDownloadsAndPrintsEachRowWithTheChosenCopies()
        {
            var pdf = Encoding.ASCII.GetBytes(TwoPagePdf);
            // Only /invoice.pdf gets content; any other path answers 404.
            using (var server = new LocalServer(8089, p => p == "/invoice.pdf" ? pdf : null))
            using (var form = Ui.OpenMainForm())
            {
                var before = Printed();
                var rows = Ui.Find<ListView>(form, "listFiles").Items;
                Ui.Find<ComboBox>(form, "comInvoicePrinter").SelectedItem = "PDF";
                Ui.Find<NumericUpDown>(form, "comInvoiceNumber").Value = 2;
                // The invoice page setup's paper, as its dialog would set it.
                var invoiceSetup = (PageSetupDialog)typeof(MainForm).GetField("pageSetupInvoice", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // Single fails unless the printer offers exactly one paper named A5.
                invoiceSetup.PageSettings.PaperSize = invoiceSetup.PrinterSettings.PaperSizes.Cast<PaperSize>().Single(s => s.PaperName == "A5");
                // A file left where the first job downloads to is not what gets printed.
                File.WriteAllText(Path.Combine(Application.StartupPath, "temp", "file_0.pdf"), "stale");
                SetAutoPrint(form, true);

                Ui.SendCopyData(form, "localprint://" + server.Prefix + "invoice.pdf");
                // A manual print before the queued job has started does not print the row again.
                Ui.Button(form, "btnPrint").PerformClick();
                Thread.Sleep(500);
                // The file must end with %%EOF, so a job still being written is not read
                // half-done.
                Ui.WaitFor(() => rows[0].ForeColor == Color.Green && Printed().Length > before.Length
                    && File.ReadAllText(Printed().Except(before).Single(), Latin1).EndsWith("%%EOF\n"));
                var job = File.ReadAllText(Printed().Except(before).Single(), Latin1);
                // Two copies of a two-page file must arrive as one job of 4 pages.
                Assert.Equal(4, Regex.Matches(job, @"/Type\s*/Page(?!s)").Count);
                // Every page must carry the MediaBox expected for A5, the paper set above.
                Assert.Equal(4, Regex.Matches(job, @"/MediaBox\s*\[0 0 420 594\]").Count);

                Ui.SendCopyData(form, "localprint://" + server.Prefix + "missing.pdf");
                // The 404 for missing.pdf must mark its row red.
                Ui.WaitFor(() => rows[1].ForeColor == Color.Red);

                // With no copies the row is still downloaded, but nothing reaches the printer.
                Ui.Find<NumericUpDown>(form, "comInvoiceNumber").Value = 0;
                Ui.SendCopyData(form, "localprint://" + server.Prefix + "invoice.pdf");
                Ui.WaitFor(() => rows[2].ForeColor == Color.Green);
                Ui.Pump(3000);
                // After 3 seconds of pumping, the first job is still the only new file.
                Assert.Equal(before.Length + 1, Printed().Length);
                SetAutoPrint(form, false);
            }
        }

        [Fact]
        public void SavedSettingsAreRestoredAtTheNextStart()
        {
            using (var form = Ui.OpenMainForm())
            {
                Ui.Find<ComboBox>(form, "comTemplatePrinter").SelectedItem = "PDF";
                Ui.Find<ComboBox>(form, "comInvoicePrinter").SelectedItem = "PDF";
                Ui.Find<NumericUpDown>(form, "comInvoiceNumber").Value = 3;
                Ui.Find<NumericUpDown>(form, "comTemplateNumber").Value = 2;
                SetAutoPrint(form, true);
                // Closes the modal confirmation box, which would otherwise block the test.
                Ui.AnswerMessageBox(() => Ui.Button(form, "btnSave").PerformClick());
            }
            using (var form = Ui.OpenMainForm())
            {
                // The second form must restore the saved auto state; the test waits because the
                // state may not be set when Show returns.
                Ui.WaitFor(() => Equals(Ui.Button(form, "btnAuto").Tag, true));
                Assert.Equal("PDF", Ui.Find<ComboBox>(form, "comTemplatePrinter").SelectedItem);
                Assert.Equal("PDF", Ui.Find<ComboBox>(form, "comInvoicePrinter").SelectedItem);
                Assert.Equal(3, Ui.Find<NumericUpDown>(form, "comInvoiceNumber").Value);
                Assert.Equal(2, Ui.Find<NumericUpDown>(form, "comTemplateNumber").Value);
                SetAutoPrint(form, false);
            }
        }

        [Fact]
        public void ChangePrintWithABlankNameKeepsThePrinterChosenBefore()
        {
            using (var form = Ui.OpenMainForm())
            {
                var flags = BindingFlags.NonPublic | BindingFlags.Instance;
                // The plugin is reached by reflection so a whitespace-only name, which the combo
                // box can't produce, can be passed directly.
                var plugin = (IPrintPlus)typeof(MainForm).GetField("_printPlus", flags).GetValue(form);
                var invoiceSetup = (PageSetupDialog)typeof(MainForm).GetField("pageSetupInvoice", flags).GetValue(form);

                plugin.ChangePrint("PDF", TemplateType.发票);
                plugin.ChangePrint("  ", TemplateType.发票);

                // A name of only spaces counts as blank and leaves the earlier printer in place.
                Assert.Equal("PDF", invoiceSetup.PrinterSettings.PrinterName);
            }
        }
    }
}
