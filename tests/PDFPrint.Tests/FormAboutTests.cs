/*
 * Checks the about window against the Update.xml shipped beside the tests. Its version label must
 * show ReleaseVersion. Its update button must raise the update prompt only when the server at
 * ReleaseURL reports a different version. Each test first copies the file to where the window
 * reads it. A LocalServer on ReleaseURL's port plays the update server.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace PDFPrint.Tests
{
    public class FormAboutTests
    {
        static readonly string Shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update.xml");

        public FormAboutTests()
        {
            // The about window reads Update.xml beside the running program, here the test host.
            File.Copy(Shipped, Path.Combine(Application.StartupPath, "Update.xml"), true);
        }

        [Fact]
        public void AboutShowsTheVersionFromUpdateXml()
        {
            var about = FormAbout.GetInstance();
            about.Show();
            Assert.Equal(XElement.Load(Shipped).Element("ReleaseVersion").Value, Ui.Find<Label>(about, "LblVersion").Text);
            about.Close();
        }

        [Fact]
        public void UpdateCheckOffersOnlyAnotherVersion()
        {
            var update = XElement.Load(Shipped);
            string served = "9.9";
            // The port comes from ReleaseURL, so the window's request reaches this listener. The
            // lambda reads served on every request, so changing served changes the next answer.
            using (var server = new LocalServer(new Uri(update.Element("ReleaseURL").Value).Port, p => Encoding.UTF8.GetBytes(
                "<Release><ReleaseVersion>" + served + "</ReleaseVersion><ReleaseDate>2026-12-13</ReleaseDate><UpdateDes>test</UpdateDes></Release>")))
            {
                var about = FormAbout.GetInstance();
                about.Show();
                var check = Ui.Find<Button>(about, "BtnUpdate");

                Assert.Equal("更新提示", Ui.AnswerMessageBox(check.PerformClick));

                // Serving the shipped version itself means no update should be offered.
                served = update.Element("ReleaseVersion").Value;
                Assert.NotEqual("更新提示", Ui.AnswerMessageBox(check.PerformClick));

                // With the update server down the check answers with a message box.
                server.Dispose();
                // With the listener closed the request fails, and the check must still show some
                // box other than the update prompt.
                Assert.NotEqual("更新提示", Ui.AnswerMessageBox(check.PerformClick));
                about.Close();
            }
        }
    }
}
