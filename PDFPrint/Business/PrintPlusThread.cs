/*
 * Turns each new list row into a background job that downloads its PDF into the temp folder and
 * sends it to one of two printers. IfAutoPrintExecute (only while auto-printing is on) and Print
 * both scan the rows, mark new ones yellow, build a ListEntity with a numbered file name and queue
 * PrintThread on the thread pool. PrintThread downloads the file, turns the row green, then prints
 * under a shared lock using the printer name, copy count and paper size for the row's kind; an
 * exception turns the row red. Row colours and the index counter are the state the scans and the
 * workers share.
 */
using PDFPrint.Entity;
using PDFPrint.IBusiness;
using System;
using O2S.Components.PDFRender4NET;
using System.Drawing.Printing;
using O2S.Components.PDFRender4NET.Printing;
using System.Windows.Forms;
using System.Threading;
using PDFPrint.Tools;

namespace PDFPrint.Business
{
    /// <summary>
    /// Thread-pool variant of IPrintPlus; the base constructor prepares the temp folder and the
    /// logger used here.
    /// </summary>
    public class PrintPlusThread : IPrintPlus
    {
        /// <summary>
        /// Counter for temp file names, raised after each queued row, so rows get file_0.pdf,
        /// file_1.pdf and so on; only the scanning methods change it, never the workers.
        /// </summary>
        private int index = 0;

        public PrintPlusThread(MainForm form, ListView formView, ToolStripButton btnauto, PageSetupDialog template, RichTextBox richText, PageSetupDialog invoice)
            : base(form, formView, btnauto, template, richText, invoice)
        { }

        /// <summary>
        /// Marks each uncoloured row yellow and queues it to the thread pool; colour is the only
        /// marker of whether a row has been handled.
        /// </summary>
        public override void IfAutoPrintExecute()
        {
            // With auto-printing off nothing is queued, and rows stay uncoloured until Print or a
            // later enabled pass picks them up.
            if (_autoPrint)
            {
                //打印
                foreach (ListViewItem item in _formView.Items)
                {
                    //为黄色代表已经在下载打印 ;为绿色代表已经打印完成 ;为红色代表出现错误
                    if (item.ForeColor == System.Drawing.Color.Yellow || item.ForeColor == System.Drawing.Color.Green || item.ForeColor == System.Drawing.Color.Red)
                    {
                        continue;
                    }
                    else
                    {
                        // Marked here, on the UI thread, so a run before the worker starts skips it.
                        item.ForeColor = System.Drawing.Color.Yellow;
                        // Rows whose second column holds the 面单 label use the template printer and
                        // count; all others, including rows from AddFileToList, which adds the 发票
                        // label, use the invoice settings.
                        var obj = new ListEntity()
                        {
                            IsTemplate = item.SubItems[1].Text == "面单",
                            Itemobj = item,
                            Url = item.Text,
                            filename = path + "file_" + index + ".pdf"
                        };


                        // The work item receives the ListEntity as its state; index grows only for
                        // queued rows, so skipped rows use no file number.
                        ThreadPool.QueueUserWorkItem(new WaitCallback(PrintThread), obj);
                        index++;
                    }
                }
            }
        }

        /// <summary>
        /// Static, so one lock covers every instance and worker: only one PDF is opened and printed
        /// at a time, while downloads still run in parallel.
        /// </summary>
        public static object lockobj = new object();

        /// <summary>
        /// Runs on a pool thread for one row: download, mark green, print, log; an exception marks
        /// the row red and is logged rather than rethrown, so it does not end the process.
        /// </summary>
        private void PrintThread(Object argsobj)
        {

            var args = argsobj as ListEntity;
            // A state object that is not a ListEntity is dropped without any logging.
            if (args == null)
            { return; }
            try
            {
                // Re-check inside the worker; the row was marked yellow when it was queued.
                if (args.Itemobj.ForeColor == System.Drawing.Color.Green || args.Itemobj.ForeColor == System.Drawing.Color.Red)
                {
                    return;
                }

                #region  下载文件，并标记线程状态

                _loghelper.LogMessage("文件" + args.filename + "下载开始");
                #endregion



                #region 下载文件到本地并打印
                // Download takes the file name by ref, and the open below uses whatever value it
                // leaves. When it returns false the row keeps its yellow colour, so later scans
                // skip it, and the failure is only logged.
                if (df.Download(args.Url, ref args.filename))
                {
                    // Colours are set through Invoke from the pool thread; Invoke blocks this
                    // worker until the UI thread has applied the colour.
                    if (_formView.InvokeRequired)
                    {
                        _formView.Invoke(new Action(() =>
                        {
                            args.Itemobj.ForeColor = System.Drawing.Color.Green;
                        }));
                    }
                    else
                    {
                        args.Itemobj.ForeColor = System.Drawing.Color.Green;
                    }

                    // The copy count comes from the static per-kind counts; with the defaults an
                    // invoice row prints once and a template row prints nothing until its count is
                    // set above zero.
                    int printnum = 0;

                    if (!args.IsTemplate)
                    {
                        printnum = _PrintinvoiceNumber;
                    }
                    else
                    {
                        printnum = _PrintTemplateNumber;
                    }

                    //打印PDF文件
                    if (printnum > 0)
                    {
                        lock (lockobj)
                        {
                            var pdfFile = PDFFile.Open(args.filename);

                            PrinterSettings setting = new PrinterSettings();
                            PDFPrintSettings settings = new PDFPrintSettings(setting);
                            if (args.IsTemplate)
                            {
                                setting.PrinterName = PrintTemplateName;
                            }
                            else
                            {
                                setting.PrinterName = PrintinvoiceName;
                            }
                            //直接打印到打印机，不保存到本地
                            setting.PrintToFile = false;
                            // Paper size comes from the page setup dialog for the row's kind,
                            // whose printer ChangePrint keeps in step with the names used here.
                            settings.PaperSize = (args.IsTemplate ? _TemplatepageSetup : _InvoicepageSetup).PageSettings.PaperSize;
                            settings.PageScaling = PageScaling.RealSize;
                            // The int count is narrowed to short; a count of 3, for example,
                            // prints three collated copies of the whole file.
                            settings.PrinterSettings.Copies = (short)printnum;
                            //拷贝可对其
                            settings.PrinterSettings.Collate = true;
                            //自动旋转 文档拥有特定的页面大小，而且根据特定的、能导致页面内容被缩放、剪切或引入空白部分的不兼容的页面大小/方向，打印驱动程序会自动旋转以平衡缩放。
                            settings.AutoRotate = true;
                            try
                            {
                                // An empty printer name means none was chosen: nothing is printed,
                                // yet the row stays green and the success message is still
                                // written.
                                if (!string.IsNullOrEmpty(setting.PrinterName))
                                {
                                    pdfFile.Print(settings);
                                }
                            }
                            finally
                            {
                                // Disposed in finally so a failing Print still closes the file
                                // before the exception reaches the outer catch and the row turns
                                // red; the lock is released as the block unwinds.
                                pdfFile.Dispose();
                            }
                        }
                    }
                    _loghelper.LogSuccess(args.Url + "下载成功");

                }
                else
                {
                    _loghelper.LogSuccess(args.Url + "下载失败");
                }
                #endregion
            }
            catch (Exception e)
            {
                // This can follow the green marking, so a row that downloaded but failed to print
                // ends red.
                if (_formView.InvokeRequired)
                {
                    _formView.Invoke(new Action(() =>
                    {
                        args.Itemobj.ForeColor = System.Drawing.Color.Red;
                    }));
                }
                else
                {
                    args.Itemobj.ForeColor = System.Drawing.Color.Red;
                }

                _loghelper.LogError(e.Message);
                _loghelper.LogError(e.ToString());
            }

        }

        /// <summary>
        /// Same scan and queueing as IfAutoPrintExecute but without the auto-print check, so it
        /// queues every uncoloured row on demand.
        /// </summary>
        public override void Print()
        {
            ListEntity obj = null;
            //打印
            foreach (ListViewItem item in _formView.Items)
            {
                if (item.ForeColor == System.Drawing.Color.Yellow || item.ForeColor == System.Drawing.Color.Green || item.ForeColor == System.Drawing.Color.Red)
                {
                    continue;
                }
                else
                {
                    item.ForeColor = System.Drawing.Color.Yellow;
                    obj = new ListEntity()
                    {
                        IsTemplate = item.SubItems[1].Text == "面单",
                        Itemobj = item,
                        Url = item.Text,
                        filename = path + "file_" + index + ".pdf"
                    };

                    ThreadPool.QueueUserWorkItem(new WaitCallback(PrintThread), obj);
                    index++;
                }
            }
        }
    }
}
