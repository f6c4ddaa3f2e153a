using System.Diagnostics;

namespace PDFPrint.Tools
{
    public static class Brower
    {
        /// <summary>
        /// 用默认浏览器打开网址
        /// </summary>
        public static void OpenDefaultBrowserUrl(string url)
        {
            Process.Start(url);
        }
    }
}
