/*
 * Opens a web address in the system's default browser, choosing the launcher by platform.
 */
using System;
using System.Diagnostics;

namespace PDFPrint.Tools
{
    public static class Browser
    {
        /// <summary>
        /// 用默认浏览器打开网址；Mono下由xdg-open打开，它的Process.Start不打开网址
        /// </summary>
        public static void OpenDefaultBrowserUrl(string url)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                Process.Start("xdg-open", url);
            }
            else
            {
                Process.Start(url);
            }
        }
    }
}
