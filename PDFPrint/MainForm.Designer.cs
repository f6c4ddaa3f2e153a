namespace PDFPrint
{
    partial class MainForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnAuto = new System.Windows.Forms.ToolStripButton();
            this.btnTop = new System.Windows.Forms.ToolStripButton();
            this.btnPrint = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnTemplateSetup = new System.Windows.Forms.ToolStripButton();
            this.btnInvoiceSetup = new System.Windows.Forms.ToolStripButton();
            this.btnAbout = new System.Windows.Forms.ToolStripButton();
            this.lblTemplatePrinter = new System.Windows.Forms.Label();
            this.comTemplatePrinter = new System.Windows.Forms.ComboBox();
            this.lblTemplateNumber = new System.Windows.Forms.Label();
            this.comTemplateNumber = new System.Windows.Forms.NumericUpDown();
            this.lblInvoicePrinter = new System.Windows.Forms.Label();
            this.comInvoicePrinter = new System.Windows.Forms.ComboBox();
            this.lblInvoiceNumber = new System.Windows.Forms.Label();
            this.comInvoiceNumber = new System.Windows.Forms.NumericUpDown();
            this.listFiles = new System.Windows.Forms.ListView();
            this.columnUrl = new System.Windows.Forms.ColumnHeader();
            this.columnType = new System.Windows.Forms.ColumnHeader();
            this.richLog = new System.Windows.Forms.RichTextBox();
            this.pageSetupTemplate = new System.Windows.Forms.PageSetupDialog();
            this.pageSetupInvoice = new System.Windows.Forms.PageSetupDialog();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comTemplateNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comInvoiceNumber)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAuto,
            this.btnTop,
            this.btnPrint,
            this.btnSave,
            this.btnTemplateSetup,
            this.btnInvoiceSetup,
            this.btnAbout});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(684, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // btnAuto
            // 
            this.btnAuto.ForeColor = System.Drawing.Color.Red;
            this.btnAuto.Name = "btnAuto";
            this.btnAuto.Text = "打印插件已关闭";
            this.btnAuto.ToolTipText = "当前状态为已关闭,点击后状态变为:启动";
            this.btnAuto.Click += new System.EventHandler(this.btnAuto_Click);
            // 
            // btnTop
            // 
            this.btnTop.CheckOnClick = true;
            this.btnTop.Name = "btnTop";
            this.btnTop.Text = "置顶";
            this.btnTop.Click += new System.EventHandler(this.btnTop_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Text = "打印";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnSave
            // 
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "保存设置";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnTemplateSetup
            // 
            this.btnTemplateSetup.Name = "btnTemplateSetup";
            this.btnTemplateSetup.Text = "面单页面设置";
            this.btnTemplateSetup.Click += new System.EventHandler(this.btnTemplateSetup_Click);
            // 
            // btnInvoiceSetup
            // 
            this.btnInvoiceSetup.Name = "btnInvoiceSetup";
            this.btnInvoiceSetup.Text = "发票页面设置";
            this.btnInvoiceSetup.Click += new System.EventHandler(this.btnInvoiceSetup_Click);
            // 
            // btnAbout
            // 
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Text = "关于";
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // lblTemplatePrinter
            // 
            this.lblTemplatePrinter.AutoSize = true;
            this.lblTemplatePrinter.Location = new System.Drawing.Point(12, 38);
            this.lblTemplatePrinter.Name = "lblTemplatePrinter";
            this.lblTemplatePrinter.Text = "面单打印机:";
            // 
            // comTemplatePrinter
            // 
            this.comTemplatePrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comTemplatePrinter.Location = new System.Drawing.Point(90, 34);
            this.comTemplatePrinter.Name = "comTemplatePrinter";
            this.comTemplatePrinter.Size = new System.Drawing.Size(200, 20);
            this.comTemplatePrinter.TabIndex = 1;
            this.comTemplatePrinter.SelectedIndexChanged += new System.EventHandler(this.comTemplatePrinter_SelectedIndexChanged);
            // 
            // lblTemplateNumber
            // 
            this.lblTemplateNumber.AutoSize = true;
            this.lblTemplateNumber.Location = new System.Drawing.Point(310, 38);
            this.lblTemplateNumber.Name = "lblTemplateNumber";
            this.lblTemplateNumber.Text = "面单份数:";
            // 
            // comTemplateNumber
            // 
            this.comTemplateNumber.Location = new System.Drawing.Point(380, 34);
            this.comTemplateNumber.Name = "comTemplateNumber";
            this.comTemplateNumber.Size = new System.Drawing.Size(60, 21);
            this.comTemplateNumber.TabIndex = 2;
            this.comTemplateNumber.ValueChanged += new System.EventHandler(this.comTemplateNumber_ValueChanged);
            // 
            // lblInvoicePrinter
            // 
            this.lblInvoicePrinter.AutoSize = true;
            this.lblInvoicePrinter.Location = new System.Drawing.Point(12, 68);
            this.lblInvoicePrinter.Name = "lblInvoicePrinter";
            this.lblInvoicePrinter.Text = "发票打印机:";
            // 
            // comInvoicePrinter
            // 
            this.comInvoicePrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comInvoicePrinter.Location = new System.Drawing.Point(90, 64);
            this.comInvoicePrinter.Name = "comInvoicePrinter";
            this.comInvoicePrinter.Size = new System.Drawing.Size(200, 20);
            this.comInvoicePrinter.TabIndex = 3;
            this.comInvoicePrinter.SelectedIndexChanged += new System.EventHandler(this.comInvoicePrinter_SelectedIndexChanged);
            // 
            // lblInvoiceNumber
            // 
            this.lblInvoiceNumber.AutoSize = true;
            this.lblInvoiceNumber.Location = new System.Drawing.Point(310, 68);
            this.lblInvoiceNumber.Name = "lblInvoiceNumber";
            this.lblInvoiceNumber.Text = "发票份数:";
            // 
            // comInvoiceNumber
            // 
            this.comInvoiceNumber.Location = new System.Drawing.Point(380, 64);
            this.comInvoiceNumber.Name = "comInvoiceNumber";
            this.comInvoiceNumber.Size = new System.Drawing.Size(60, 21);
            this.comInvoiceNumber.TabIndex = 4;
            this.comInvoiceNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.comInvoiceNumber.ValueChanged += new System.EventHandler(this.comInvoiceNumber_ValueChanged);
            // 
            // listFiles
            // 
            this.listFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnUrl,
            this.columnType});
            this.listFiles.FullRowSelect = true;
            this.listFiles.Location = new System.Drawing.Point(12, 96);
            this.listFiles.Name = "listFiles";
            this.listFiles.Size = new System.Drawing.Size(660, 220);
            this.listFiles.TabIndex = 5;
            this.listFiles.View = System.Windows.Forms.View.Details;
            // 
            // columnUrl
            // 
            this.columnUrl.Text = "文件地址";
            this.columnUrl.Width = 560;
            // 
            // columnType
            // 
            this.columnType.Text = "类型";
            this.columnType.Width = 80;
            // 
            // richLog
            // 
            this.richLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richLog.Location = new System.Drawing.Point(12, 326);
            this.richLog.Name = "richLog";
            this.richLog.ReadOnly = true;
            this.richLog.Size = new System.Drawing.Size(660, 150);
            this.richLog.TabIndex = 6;
            this.richLog.Text = "";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 488);
            this.Controls.Add(this.richLog);
            this.Controls.Add(this.listFiles);
            this.Controls.Add(this.comInvoiceNumber);
            this.Controls.Add(this.lblInvoiceNumber);
            this.Controls.Add(this.comInvoicePrinter);
            this.Controls.Add(this.lblInvoicePrinter);
            this.Controls.Add(this.comTemplateNumber);
            this.Controls.Add(this.lblTemplateNumber);
            this.Controls.Add(this.comTemplatePrinter);
            this.Controls.Add(this.lblTemplatePrinter);
            this.Controls.Add(this.toolStrip1);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PDF打印插件";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comTemplateNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comInvoiceNumber)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnAuto;
        private System.Windows.Forms.ToolStripButton btnTop;
        private System.Windows.Forms.ToolStripButton btnPrint;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.ToolStripButton btnTemplateSetup;
        private System.Windows.Forms.ToolStripButton btnInvoiceSetup;
        private System.Windows.Forms.ToolStripButton btnAbout;
        private System.Windows.Forms.Label lblTemplatePrinter;
        private System.Windows.Forms.ComboBox comTemplatePrinter;
        private System.Windows.Forms.Label lblTemplateNumber;
        private System.Windows.Forms.NumericUpDown comTemplateNumber;
        private System.Windows.Forms.Label lblInvoicePrinter;
        private System.Windows.Forms.ComboBox comInvoicePrinter;
        private System.Windows.Forms.Label lblInvoiceNumber;
        private System.Windows.Forms.NumericUpDown comInvoiceNumber;
        private System.Windows.Forms.ListView listFiles;
        private System.Windows.Forms.ColumnHeader columnUrl;
        private System.Windows.Forms.ColumnHeader columnType;
        private System.Windows.Forms.RichTextBox richLog;
        private System.Windows.Forms.PageSetupDialog pageSetupTemplate;
        private System.Windows.Forms.PageSetupDialog pageSetupInvoice;
    }
}
