namespace PDFPrint
{
    partial class FormAbout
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAbout));
            this.ContainerPanel = new System.Windows.Forms.Panel();
            this.LblVersion = new System.Windows.Forms.Label();
            this.lblEdition = new System.Windows.Forms.Label();
            this.lblApplicationName = new System.Windows.Forms.Label();
            this.lblCopyRight = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.linkSite = new System.Windows.Forms.LinkLabel();
            this.btnLinkToSite = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.BtnUpdate = new System.Windows.Forms.Button();
            this.ContainerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContainerPanel
            // 
            this.ContainerPanel.Controls.Add(this.LblVersion);
            this.ContainerPanel.Controls.Add(this.lblEdition);
            this.ContainerPanel.Controls.Add(this.lblApplicationName);
            this.ContainerPanel.Location = new System.Drawing.Point(37, 38);
            this.ContainerPanel.Name = "ContainerPanel";
            this.ContainerPanel.Size = new System.Drawing.Size(329, 100);
            this.ContainerPanel.TabIndex = 0;
            // 
            // LblVersion
            // 
            this.LblVersion.AutoSize = true;
            this.LblVersion.Location = new System.Drawing.Point(167, 60);
            this.LblVersion.Name = "LblVersion";
            this.LblVersion.Size = new System.Drawing.Size(23, 12);
            this.LblVersion.TabIndex = 2;
            this.LblVersion.Text = "1.0";
            // 
            // lblEdition
            // 
            this.lblEdition.AutoSize = true;
            this.lblEdition.Location = new System.Drawing.Point(126, 60);
            this.lblEdition.Name = "lblEdition";
            this.lblEdition.Size = new System.Drawing.Size(35, 12);
            this.lblEdition.TabIndex = 1;
            this.lblEdition.Text = "版本:";
            // 
            // lblApplicationName
            // 
            this.lblApplicationName.AutoSize = true;
            this.lblApplicationName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblApplicationName.Location = new System.Drawing.Point(115, 22);
            this.lblApplicationName.Name = "lblApplicationName";
            this.lblApplicationName.Size = new System.Drawing.Size(122, 21);
            this.lblApplicationName.TabIndex = 0;
            this.lblApplicationName.Text = "星河打印插件";
            // 
            // lblCopyRight
            // 
            this.lblCopyRight.AutoSize = true;
            this.lblCopyRight.Location = new System.Drawing.Point(102, 159);
            this.lblCopyRight.Name = "lblCopyRight";
            this.lblCopyRight.Size = new System.Drawing.Size(143, 12);
            this.lblCopyRight.TabIndex = 1;
            this.lblCopyRight.Text = "Copyright © 2019 星河";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(83, 189);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "主 页:";
            // 
            // linkSite
            // 
            this.linkSite.AutoSize = true;
            this.linkSite.LinkColor = System.Drawing.Color.Black;
            this.linkSite.Location = new System.Drawing.Point(146, 189);
            this.linkSite.Name = "linkSite";
            this.linkSite.Size = new System.Drawing.Size(125, 12);
            this.linkSite.TabIndex = 4;
            this.linkSite.TabStop = true;
            this.linkSite.Text = "http://www.vendor-site.example";
            this.linkSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSite_LinkClicked);
            // 
            // btnLinkToSite
            // 
            this.btnLinkToSite.Location = new System.Drawing.Point(37, 226);
            this.btnLinkToSite.Name = "btnLinkToSite";
            this.btnLinkToSite.Size = new System.Drawing.Size(101, 23);
            this.btnLinkToSite.TabIndex = 5;
            this.btnLinkToSite.Text = "访问主页";
            this.btnLinkToSite.UseVisualStyleBackColor = true;
            this.btnLinkToSite.Click += new System.EventHandler(this.btnLinkToSite_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(157, 226);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(101, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // BtnUpdate
            // 
            this.BtnUpdate.Location = new System.Drawing.Point(277, 226);
            this.BtnUpdate.Name = "BtnUpdate";
            this.BtnUpdate.Size = new System.Drawing.Size(97, 23);
            this.BtnUpdate.TabIndex = 2;
            this.BtnUpdate.Text = "检查更新";
            this.BtnUpdate.UseVisualStyleBackColor = true;
            this.BtnUpdate.Click += new System.EventHandler(this.BtnUpdate_Click);
            // 
            // FormAbout
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(397, 273);
            this.Controls.Add(this.BtnUpdate);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnLinkToSite);
            this.Controls.Add(this.linkSite);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblCopyRight);
            this.Controls.Add(this.ContainerPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormAbout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "关于我们";
            this.Load += new System.EventHandler(this.FormAbout_Load);
            this.ContainerPanel.ResumeLayout(false);
            this.ContainerPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel ContainerPanel;
        private System.Windows.Forms.Label lblApplicationName;
        private System.Windows.Forms.Label lblEdition;
        private System.Windows.Forms.Label lblCopyRight;        
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel linkSite;
        private System.Windows.Forms.Button btnLinkToSite;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button BtnUpdate;
        private System.Windows.Forms.Label LblVersion;
    }
}
