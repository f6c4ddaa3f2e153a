/*
 * Base for the print plug-in: it holds the main form, the row list, the auto-print button, two
 * page setup dialogs and a logger, and keeps printer names, copy counts and the auto-print flag in
 * static fields shared by every instance. The constructor wipes and recreates a temp folder under
 * the startup directory for downloads. LoadConfigToCombox fills the printer lists and reads
 * config.xml on a background thread, pushing values back through ChangePrintNumber and
 * ChangeButtonStatus, while SaveConfig writes the same control-named elements. AddFileToList adds
 * rows, and a subclass's IfAutoPrintExecute and Print turn them into print jobs.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using PDFPrint.Tools;
using System.IO;
using System.Xml.Linq;
using System.Threading;

namespace PDFPrint.IBusiness
{
    /// <summary>
    /// 插件类
    /// </summary>
    public abstract class IPrintPlus
    {
        protected MainForm _mainform;

        protected ListView _formView;

        protected ToolStripButton _btnAuto;

        /// <summary>
        /// Page setup for the 面单 kind; the print workers read its paper size.
        /// </summary>
        protected PageSetupDialog _TemplatepageSetup;

        /// <summary>
        /// 发票时的页面纬度
        /// </summary>
        protected PageSetupDialog _InvoicepageSetup;

        public WriteLog _loghelper;

        /// <summary>
        /// Temp folder with a trailing backslash, so file names can be appended directly.
        /// </summary>
        protected string path = string.Empty;

        /// <summary>
        /// Static, like the fields below it, so every instance and worker reads the latest value
        /// set by any instance. The template printer name starts null and its count at zero, so
        /// template rows print nothing until both are set; invoice rows print one copy by default
        /// once a printer is named.
        /// </summary>
        protected static string PrintTemplateName;

        protected static string PrintinvoiceName = string.Empty;

        protected static int _PrintTemplateNumber;

        protected static int _PrintinvoiceNumber = 1;

        protected static bool _autoPrint;

        protected HttpDldFile df = new HttpDldFile();

        /// <summary>
        /// Each page setup dialog gets a fresh PrintDocument, which also gives it the
        /// PrinterSettings that ChangePrint writes to and that the dialog needs before it can be
        /// shown.
        /// </summary>
        public IPrintPlus(MainForm form, ListView formView, ToolStripButton btnauto, PageSetupDialog template, RichTextBox richText, PageSetupDialog invoice)
        {
            _mainform = form;
            _TemplatepageSetup = template;
            _TemplatepageSetup.Document = new PrintDocument();
            _formView = formView;
            _btnAuto = btnauto;
            _loghelper = new WriteLog(richText);
            path = Application.StartupPath + "\\temp\\";
            _InvoicepageSetup = invoice;
            _InvoicepageSetup.Document = new PrintDocument();
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            else
            {
                // An existing folder is deleted with its contents and recreated, so PDFs from an
                // earlier run are removed and the names from file_0.pdf on can be reused; a file
                // still locked there makes the constructor throw.
                Directory.Delete(path, true);
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }
        }

        /// <summary>
        /// 根据button的是否选中修改相应状态
        /// </summary>
        /// <param name="isSelect"></param>
        public void ChangeButtonStatus(bool isSelect, ToolStripButton btn)
        {
            // Tag holds the state as a bool for SaveConfig to read back, while the static
            // _autoPrint flag is what the subclass scans check; turning it on runs a scan at once,
            // so rows already waiting are queued.
            if (isSelect)
            {
                btn.ForeColor = System.Drawing.Color.Green;
                btn.Tag = true;
                _autoPrint = true;
                btn.Text = "打印插件已启动";
                btn.ToolTipText = "当前状态为已启动,点击后状态变为:关闭";
            }
            else
            {
                btn.Tag = false;
                btn.ForeColor = System.Drawing.Color.Red;
                btn.Text = "打印插件已关闭";
                btn.ToolTipText = "当前状态为已关闭,点击后状态变为:启动";
                _autoPrint = false;
            }
            //调用打印
            IfAutoPrintExecute();
        }

        public abstract void IfAutoPrintExecute();

        #region 加载各部分设置信息
        /// <summary>
        /// 加载各部分设置信息
        /// </summary>
        public void LoadConfigToCombox(ComboBox printerOne, ComboBox printTwo, NumericUpDown comInvoiceNumber, NumericUpDown comTemplateNumber)
        {
            // Runs on a background thread so reading printers and the file does not block the
            // form; each control change goes through Invoke, which waits for the UI thread, so the
            // steps happen in order.
            Thread th = new Thread(() =>
            {
                //加载列申列表
                for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++)
                {
                    // Both combo boxes get the same installed printer names as strings, so a saved
                    // name can match an item.
                    var name = PrinterSettings.InstalledPrinters[i];

                    printerOne.Invoke(new Action(() => { printerOne.Items.Add(name); }));

                    printTwo.Invoke(new Action(() => { printTwo.Items.Add(name); }));
                }
                //加载以前保存的配置，并加载到相关部分
                if (File.Exists(System.Windows.Forms.Application.StartupPath + "\\config.xml"))
                {
                    // Each setting is stored under an element named after its control, so renaming
                    // a control loses its saved value. Without config.xml nothing below runs: the
                    // counts keep their static defaults and the button is left as it is.
                    var element = XElement.Load(System.Windows.Forms.Application.StartupPath + "\\config.xml");

                    printerOne.Invoke(new Action(() => {
                        var pone = element.Element(printerOne.Name);
                        if (pone != null) printerOne.SelectedItem = pone.Value;
                    }));

                    printTwo.Invoke(new Action(() =>
                    {
                        var ptwo = element.Element(printTwo.Name);
                        if (ptwo != null) printTwo.SelectedItem = ptwo.Value;
                    }));

                    comInvoiceNumber.Invoke(new Action(() =>
                        {
                            var ele = element.Element(comInvoiceNumber.Name);
                            if (ele != null)
                            {
                                // The saved text is read with Convert.ToDecimal; the count is
                                // pushed to the static field even when no element exists, using
                                // the control's current value.
                                comInvoiceNumber.Value = Convert.ToDecimal(ele.Value);
                            }
                            //改变打印份数
                            this.ChangePrintNumber(comInvoiceNumber.Value, Entity.TemplateType.发票);
                        })
                        );
                    comTemplateNumber.Invoke(new Action(() =>
                        {
                            var ele = element.Element(comTemplateNumber.Name);
                            if (ele != null)
                            {
                                comTemplateNumber.Value = Convert.ToDecimal(ele.Value);
                            }
                            //改变打印份数
                            this.ChangePrintNumber(comTemplateNumber.Value, Entity.TemplateType.面单);
                        })
                        );

                    //是否自动打印
                    var auto = element.Element("AutoPrint");

                    // A missing AutoPrint element leaves the flag unchanged; either way it is then
                    // applied through ChangeButtonStatus on the UI thread, which starts a scan
                    // when it is true.
                    if (auto != null)
                        _autoPrint = Convert.ToBoolean(auto.Value);

                    _mainform.Invoke(new Action(() =>
                    {
                        //调用方法设置自动打印
                        this.ChangeButtonStatus(_autoPrint, _btnAuto);
                    }));
                }
            });
            // A background thread, so it does not keep the process alive if the form closes first.
            th.Priority = ThreadPriority.Highest;
            th.IsBackground = true;
            th.Start();
        }
        #endregion


        #region 改变打印的份数
        /// <summary>
        /// 改变打印的份数
        /// </summary>
        /// <param name="printNumber">份数[发票]</param>
        /// <param name="type">类型[发票or面单]</param>
        public void ChangePrintNumber(decimal printNumber, PDFPrint.Entity.TemplateType type)
        {
            // Convert.ToInt32 rounds a decimal to the nearest integer with halves going to even,
            // so 2.5 becomes 2; any other TemplateType value changes nothing.
            switch (type)
            {
                case PDFPrint.Entity.TemplateType.面单:
                    _PrintTemplateNumber = Convert.ToInt32(printNumber);
                    break;
                case PDFPrint.Entity.TemplateType.发票:
                    _PrintinvoiceNumber = Convert.ToInt32(printNumber);
                    break;
            }
        }
        #endregion

        #region 保存设置
        /// <summary>
        /// 保存设置
        /// </summary>
        /// <returns></returns>
        public bool SaveConfig(ComboBox printerOne, ComboBox printTwo, NumericUpDown comInvoiceNumber, NumericUpDown comTemplateNumber)
        {
            // Builds a Doc root with one element per control, named after the control and
            // repeating that name in a Name attribute; printer elements are written only when a
            // printer is selected, so loading then leaves that box's selection as it was.
            var element = new XElement("Doc");

            if (printerOne.SelectedItem != null)
            {
                var paperone = new XElement(printerOne.Name, printerOne.SelectedItem.ToString());
                paperone.SetAttributeValue("Name", printerOne.Name);
                element.Add(paperone);
            }
            if (printTwo.SelectedItem != null)
            {
                var papertwo = new XElement(printTwo.Name, printTwo.SelectedItem.ToString());
                papertwo.SetAttributeValue("Name", printTwo.Name);
                element.Add(papertwo);
            }

            var page = new XElement(comInvoiceNumber.Name, comInvoiceNumber.Value.ToString());
            page.SetAttributeValue("Name", comInvoiceNumber.Name);
            element.Add(page);


            var page1 = new XElement(comTemplateNumber.Name, comTemplateNumber.Value.ToString());
            page1.SetAttributeValue("Name", comTemplateNumber.Name);
            element.Add(page1);

            //记录是否设置自动打印
            XElement autoele = null;
            // Convert.ToBoolean on a null Tag gives false, so a button never toggled is saved as
            // not auto-printing.
            if (Convert.ToBoolean(_btnAuto.Tag))
            {
                autoele = new XElement("AutoPrint", true);
            }
            else
            {
                autoele = new XElement("AutoPrint", false);
            }
            element.Add(autoele);

            // Overwrites config.xml in the startup folder; a write failure throws out of here
            // instead of returning false.
            element.Save(Application.StartupPath + "\\config.xml");

            return true;
        }
        #endregion


        #region 置顶
        /// <summary>
        /// 根据置顶按钮状态 改变form的窗口置顶
        /// </summary>
        /// <param name="isSelect"></param>
        /// <param name="btntop"></param>
        public void ByBtnStatusChangeFormTop(bool isSelect, ToolStripButton btntop)
        {
            // Tag mirrors the state on the button; TopMost keeps the main form above other
            // windows.
            if (isSelect)
            {
                btntop.Tag = true;
                _mainform.TopMost = true;
            }
            else
            {
                btntop.Tag = false;
                _mainform.TopMost = false;
            }
        }
        #endregion


        #region 改变打印机
        /// <summary>
        /// 改变打印机
        /// </summary>
        /// <param name="printerName"></param>
        /// <param name="type"></param>
        public void ChangePrint(string printerName, PDFPrint.Entity.TemplateType type)
        {
            // Blank or whitespace-only names are ignored, leaving the earlier printer in place.
            if (printerName.Trim() == "")
            {
                return;
            }
            else
            {
                switch (type)
                {
                    case PDFPrint.Entity.TemplateType.面单:
                        // Both the static name used by the print workers and the dialog's printer
                        // are set, so the paper size taken from the dialog belongs to the same
                        // printer.
                        IPrintPlus.PrintTemplateName = printerName;
                        _TemplatepageSetup.PrinterSettings.PrinterName = printerName;
                        break;
                    case PDFPrint.Entity.TemplateType.发票:
                        IPrintPlus.PrintinvoiceName = printerName;
                        _InvoicepageSetup.PrinterSettings.PrinterName = printerName;
                        break;
                }
            }
        }
        #endregion


        #region 添加要打印的信息
        /// <summary>
        /// 添加要打印的信息
        /// </summary>
        /// <param name="args"></param>
        public void AddFileToList(string args)
        {
            _loghelper.LogMessage("程序接收到的参数为" + args);

            string data = args.Replace("localprint://", string.Empty);
            ListViewItem listViewItem = new ListViewItem(data);
            // Rows added here carry the 发票 label, so they take the invoice printer and count; they
            // are queued only on the next scan.
            listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem(listViewItem, "发票"));
            _formView.Items.Add(listViewItem);
        }
        #endregion

        /// <summary>
        /// 打印那部分
        /// </summary>
        public abstract void Print();
    }
}
