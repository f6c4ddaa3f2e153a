/*
 * Main window of the print tool: it builds the controls, hands them to one IPrintPlus and forwards
 * every button, combo box and counter event to it. Print addresses arrive as WM_COPYDATA messages;
 * each address is added to the file list before auto-print is given its chance to run. Printer and
 * copy-count changes go to the plugin as they happen. Saving writes them out, and the plugin loads
 * them back into the same four controls when the form loads. The on/off state of the auto and top
 * buttons is kept in each button's Tag.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PDFPrint.Business;
using PDFPrint.Entity;
using PDFPrint.IBusiness;

namespace PDFPrint
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Win32 message number; the tests pass this same value straight into WndProc.
        /// </summary>
        const int WM_COPYDATA = 0x004A;

        /// <summary>
        /// GetArgsApp发送的数据，lpData为打印地址
        /// </summary>
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            /// <summary>
            /// Marshalled as a pointer to an ANSI, null-terminated string, so the text is read up
            /// to its first zero byte and cbData is not used to find its end.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        private IPrintPlus _printPlus;

        public MainForm()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the controls handed to the plugin are null
            // until it runs.
            _printPlus = new PrintPlusThread(this, listFiles, btnAuto, pageSetupTemplate, richLog, pageSetupInvoice);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            _printPlus.LoadConfigToCombox(comTemplatePrinter, comInvoicePrinter, comInvoiceNumber, comTemplateNumber);
        }

        /// <summary>
        /// 接收GetArgsApp传来的打印地址
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_COPYDATA)
            {
                // GetLParam copies the native struct and its string into managed memory, so the
                // sender may free its buffer once WndProc returns.
                var cds = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
                // Adding before the auto-print check lets that check see the new row.
                _printPlus.AddFileToList(cds.lpData);
                _printPlus.IfAutoPrintExecute();
            }
            else
            {
                // Every other message needs the default handling, or the window would stop
                // painting and responding.
                base.WndProc(ref m);
            }
        }

        private void btnAuto_Click(object sender, EventArgs e)
        {
            // The form passes the wanted state, the negation of the current Tag.
            // Convert.ToBoolean(null) is false, so an unset Tag counts as off and the first click
            // asks for on.
            _printPlus.ChangeButtonStatus(!Convert.ToBoolean(btnAuto.Tag), btnAuto);
        }

        private void btnTop_Click(object sender, EventArgs e)
        {
            _printPlus.ByBtnStatusChangeFormTop(!Convert.ToBoolean(btnTop.Tag), btnTop);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            _printPlus.Print();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The confirmation appears only when SaveConfig returns true.
            if (_printPlus.SaveConfig(comTemplatePrinter, comInvoicePrinter, comInvoiceNumber, comTemplateNumber))
            {
                MessageBox.Show("设置已保存");
            }
        }

        private void btnTemplateSetup_Click(object sender, EventArgs e)
        {
            // The dialog edits the PageSettings object in place; the plugin holds this same dialog
            // from the constructor.
            pageSetupTemplate.ShowDialog();
        }

        private void btnInvoiceSetup_Click(object sender, EventArgs e)
        {
            pageSetupInvoice.ShowDialog();
        }

        private void btnAbout_Click(object sender, EventArgs e)
        {
            FormAbout.GetInstance().Show();
        }

        private void comTemplatePrinter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With nothing selected, Convert.ToString(null) gives an empty string.
            _printPlus.ChangePrint(Convert.ToString(comTemplatePrinter.SelectedItem), TemplateType.面单);
        }

        private void comInvoicePrinter_SelectedIndexChanged(object sender, EventArgs e)
        {
            _printPlus.ChangePrint(Convert.ToString(comInvoicePrinter.SelectedItem), TemplateType.发票);
        }

        private void comTemplateNumber_ValueChanged(object sender, EventArgs e)
        {
            // NumericUpDown's default minimum is 0, so a count of zero can reach the plugin.
            _printPlus.ChangePrintNumber(comTemplateNumber.Value, TemplateType.面单);
        }

        private void comInvoiceNumber_ValueChanged(object sender, EventArgs e)
        {
            _printPlus.ChangePrintNumber(comInvoiceNumber.Value, TemplateType.发票);
        }
    }
}
