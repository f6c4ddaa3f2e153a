/*
 * Works through the list view rows in order and, for each row not yet coloured, downloads the PDF
 * at the row's text to a numbered temp file and sends it to the printer for its job type. Row
 * colour is the only job state: yellow while downloading, green once the download succeeds, red
 * after any exception. Rows in any of these colours are skipped by later runs. Printer names, copy
 * counts and the auto flag are static fields in the base class, set by ChangePrint,
 * ChangePrintNumber and ChangeButtonStatus before printing.
 */
using O2S.Components.PDFRender4NET.Printing;
using PDFPrint.Entity;
using PDFPrint.IBusiness;
using System;
using System.Windows.Forms;
using O2S.Components.PDFRender4NET;
using System.Drawing.Printing;

namespace PDFPrint.Business
{
    /// <summary>
    /// Single-thread variant: jobs run one after another on the caller's thread, so no lock is
    /// needed and the window stays busy until all finish.
    /// </summary>
    public class PrintPlus : IPrintPlus
    {
        /// <summary>
        /// Per-instance counter that names the temp files; the third job processed downloads to
        /// path + "file_2.pdf".
        /// </summary>
        private int index = 0;

        public PrintPlus(MainForm form, ListView formView, ToolStripButton btnauto, PageSetupDialog template, RichTextBox richText, PageSetupDialog invoice)
            : base(form, formView, btnauto, template, richText, invoice)
        {
        }
        /// <summary>
        /// Delegates to Print, so automatic and manual printing follow the same path.
        /// </summary>
        public override void IfAutoPrintExecute()
        {
            // _autoPrint is static and is set by ChangeButtonStatus, so toggling the button on
            // prints all pending rows at once.
            if (_autoPrint)
            {
                //打印
                Print();
            }
        }

        /// <summary>
        /// 下载打印
        /// </summary>
        /// <param name="argsobj"></param>
        private void PrintThread(Object argsobj)
        {
            var args = argsobj as ListEntity;
            if (args == null)
            { return; }
            try
            {
                // A row already marked is never processed again, so a failed or finished job is
                // not retried by a later run.
                if (args.Itemobj.ForeColor == System.Drawing.Color.Yellow || args.Itemobj.ForeColor == System.Drawing.Color.Green || args.Itemobj.ForeColor == System.Drawing.Color.Red)
                {
                    return;
                }

                #region  下载文件，并标记线程状态

                _loghelper.LogMessage("文件" + args.filename + "下载开始");
                // Usually called on the UI thread here, so the direct branch is taken;
                // InvokeRequired keeps it correct if called from elsewhere.
                if (_formView.InvokeRequired)
                {
                    _formView.Invoke(new Action(() =>
                    {
                        args.Itemobj.ForeColor = System.Drawing.Color.Yellow;
                    }));
                }
                else
                {
                    args.Itemobj.ForeColor = System.Drawing.Color.Yellow;
                }
                #endregion



                #region 下载文件到本地并打印
                // The filename is passed by ref, so PDFFile.Open reads whatever path Download
                // leaves in it. On failure the row stays yellow and is skipped from then on.
                if (df.Download(args.Url, ref args.filename))
                {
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

                    // Label rows use _PrintTemplateNumber, which is 0 until ChangePrintNumber sets
                    // it, so such a row is downloaded and turned green but not printed. Invoice
                    // rows default to 1 copy.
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
                        // Paper size comes from the page-setup dialog that matches the job type,
                        // not from the PDF.
                        settings.PaperSize = (args.IsTemplate ? _TemplatepageSetup : _InvoicepageSetup).PageSettings.PaperSize;
                        settings.PageScaling = PageScaling.RealSize;
                        // Copies is a short, so the copy count is narrowed here.
                        settings.PrinterSettings.Copies = (short)printnum;
                        //拷贝可对其
                        settings.PrinterSettings.Collate = true;
                        //自动旋转 文档拥有特定的页面大小，而且根据特定的、能导致页面内容被缩放、剪切或引入空白部分的不兼容的页面大小/方向，打印驱动程序会自动旋转以平衡缩放。
                        settings.AutoRotate = true;

                        // Unlike the threaded variant, there is no empty-printer check; a null
                        // name is passed through to the printer settings.
                        try
                        {
                            pdfFile.Print(settings);
                        }
                        finally
                        {
                            pdfFile.Dispose();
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
                // Any exception from the download, open or print lands here. A row already turned
                // green by a successful download becomes red if printing throws.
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
                // The message is logged first, then the full exception text with the stack trace.
                _loghelper.LogError(e.ToString());
            }

        }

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
                    // SubItems[1] must exist. AddFileToList always adds one subitem with "发票", so
                    // rows added there are treated as invoices. Building this entity runs outside
                    // PrintThread's try, so an exception here leaves Print.
                    obj = new ListEntity()
                    {
                        IsTemplate = item.SubItems[1].Text == "面单",
                        Itemobj = item,
                        Url = item.Text,
                        filename = path + "file_" + index + ".pdf"
                    };

                    // Runs synchronously; the index advances after each job, so every row gets a
                    // distinct file even if one fails.
                    PrintThread(obj);
                    // The counter also advances when a job fails, so a retried row would get a new
                    // file name.
                    index++;
                }
            }
        }
    }
}
