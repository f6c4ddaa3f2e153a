/*
 * Shows a single About window that displays the release version from Update.xml in the startup
 * folder, opens a web address from the link and the button, and checks for updates. The update
 * check loads the local Update.xml and builds a URL from its optional prefix and its ReleaseURL
 * element. It then downloads a remote XML and compares the two ReleaseVersion values, and after a
 * difference and a Yes answer it starts Update.exe and ends the process. Callers get the window
 * through GetInstance, and Load must run before the update button is used, because Load turns
 * updateconfig into a full path.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Linq;
using PDFPrint.Tools;
using System.IO;
using System.Diagnostics;
using System.Net;

using O2S.Components.PDFRender4NET;
using O2S.Components.PDFRender4NET.Printing;

namespace PDFPrint
{
    public partial class FormAbout : Form
    {
        /// <summary>
        /// Runs once per application domain. Versionstr stays empty when Update.xml or its
        /// ReleaseVersion element is missing, and the designer label "1.0" is then kept.
        /// </summary>
        static FormAbout()
        {
            Versionstr = string.Empty;
            if (File.Exists(Application.StartupPath + "\\Update.xml"))
            {
                var edoc = XElement.Load(Application.StartupPath + "\\Update.xml");
                var item = edoc.Element("ReleaseVersion");
                if (item != null)
                    Versionstr = item.Value;
            }
        }
        /// <summary>
        /// Private, so windows can only be obtained through GetInstance, which reuses the open one.
        /// </summary>
        private FormAbout()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }

        private void linkSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Browser.OpenDefaultBrowserUrl(_linkurl);
        }

        private void btnLinkToSite_Click(object sender, EventArgs e)
        {
            Browser.OpenDefaultBrowserUrl(_linkurl);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FormAbout_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Versionstr))
            {
                LblVersion.Text = Versionstr;
            }
            // Turns the relative "\\Update.xml" into a full path under the startup folder, so a
            // startup path of C:\App gives C:\App\Update.xml. This happens once per instance,
            // because each new instance starts again from the field initializer.
            updateconfig = Application.StartupPath + updateconfig;
        }


        public static FormAbout GetInstance()
        {
            // A closed modeless form is disposed, so a new instance is created after the previous
            // window was closed; otherwise the same window is returned.
            if (_about == null || _about.IsDisposed)
            {
                _about = new FormAbout();
            }
            return _about;
        }

        public static string Versionstr;
        static FormAbout _about;

        private string prefix = string.Empty;
        private void BtnUpdate_Click(object sender, EventArgs e)
        {
            // Reads the local config on each click. The prefix element is optional and otherwise
            // keeps the value from an earlier click or stays empty, while ReleaseURL must be
            // present because its Value is read directly.
            var doc = XElement.Load(updateconfig);
            var prefixele = doc.Element("prefix");
            if(prefixele!=null)
                prefix = prefixele.Value;
            string updateUrl = prefix + doc.Element("ReleaseURL").Value; 
            if (updateUrl == null) return;
            WebRequest webRequest = WebRequest.Create(updateUrl);
            WebResponse webResponse = null;
            try
            {
                // Only WebException is caught here; the message box shows its text and the check
                // ends without touching any local file.
                webResponse = webRequest.GetResponse();
            }
            catch (WebException ex)
            {
                MessageBox.Show("检查更新失败:" + ex.Message);
                return;
            }
            using (StreamReader sr = new StreamReader(webResponse.GetResponseStream()))
            {
                XElement releasedoc = XElement.Load(sr);
                var localver = doc.Element("ReleaseVersion");
                var updatever = releasedoc.Element("ReleaseVersion");
                // Both files must carry ReleaseVersion; otherwise the user is told the data is
                // missing and nothing else happens.
                if (localver == null || updatever==null)
                {
                    MessageBox.Show("数据丢失");
                    return;
                }
                // Versions are compared as plain strings, so any difference counts as an available
                // update, for example 1.0 against 1.1 and also 1.1 against 1.0.
                if (localver != null && updatever != null && localver.Value != updatever.Value)
                {
                    // The remote file must also contain ReleaseDate and UpdateDes, whose values
                    // fill the third and fourth placeholders.
                    var result = MessageBox.Show(string.Format("当前版本:{0} 最新版本:{1} 发布时间:{2} \r\n{3}",
                        doc.Element("ReleaseVersion").Value,
                        releasedoc.Element("ReleaseVersion").Value,
                        releasedoc.Element("ReleaseDate").Value,
                        releasedoc.Element("UpdateDes").Value), "更新提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        //更新 逻辑 打开更新页面执行更新 关闭本身
                        if(File.Exists(Application.StartupPath+"\\Update.exe"))
                        {
                            // The updater is started first and the current process is then killed
                            // at once, skipping normal form closing; without Update.exe a Yes
                            // answer does nothing.
                            Process.Start(Application.StartupPath + "\\Update.exe");
                            Process.GetCurrentProcess().Kill();
                        }
                    }
                }
                else
                {
                    MessageBox.Show("当前版本已是最新版本");
                }
            }
        }

        string _linkurl = "http://www.vendor-site.example";

        string updateconfig = "\\Update.xml";
    }
}
