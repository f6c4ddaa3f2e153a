/*
 * Forwards the program's first command-line argument to a running PDFPrint desktop process as a
 * WM_COPYDATA window message. Main runs ThreadText.Execute, which uses the first process named
 * PDFPrint or, if none is running, starts the executable whose path is stored in the registry.
 * Execute then waits until that process is idle and sends the argument string to its main window.
 * Any exception is logged through LogHelper and rethrown.
 */
using PDFPrint;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Microsoft.Win32;


namespace GetArgsApp
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                ThreadText txt = new ThreadText();
                txt.Execute(args);

                System.Threading.Thread.Sleep(100);

            }
            catch (Exception ex)
            {
                // The exception is logged before it is rethrown, so a record remains even though
                // the rethrow leaves Main unhandled.
                PDFPrint.LogHelper.WriteLog(ex.Message, ex, PDFPrint.LogHelper.LogType.ERROR);
                throw;
            }
        }
    }

    public class ThreadText
    {
        const int WM_COPYDATA = 0x004A;//设置标识符

        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage
               (
                     int hWnd, // handle to destination window  
                     int Msg, // message  
                     int wParam, // first message parameter  
                     ref COPYDATASTRUCT lParam // second message parameter  
               );
        /// <summary>
        /// Mirrors the Win32 COPYDATASTRUCT layout; lpData is marshalled as an ANSI null-terminated
        /// string, so the receiver reads bytes in the system code page.
        /// </summary>
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;   //自由数据 ，相当于标识这个消息 可用于验证                   
            public int cbData;    // sizeof()传送数据的长度
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData; // 传送给另一个窗口的数据的指针
        };

        private static object _lockobj = new object();

        private static List<Waybill> list = new List<Waybill>()
        {
        };

        public ThreadText(List<Waybill> lists)
        {
            list = lists;
        }
        public ThreadText()
        {

        }
        /// <summary>
        /// Takes an object so a string array can be passed; only the first element is sent, and
        /// with no arguments the link stays empty.
        /// </summary>
        public void Execute(object argso)
        {
            string[] args = argso as string[];
            string link = string.Empty;
            if (args.Length > 0)
            {
                link = args.FirstOrDefault();
            }
            Process[] processes;
            processes = Process.GetProcessesByName("PDFPrint"); //Process类的应用，必须引用System.Diagnostics
            Process MyProcess = null;
            bool IsFindIt = false;

            if (processes.Length > 0)
            {
                // The loop stops at the first match, so when several PDFPrint processes exist only
                // the first one returned receives the message.
                foreach (Process p in processes)
                {
                    MyProcess = p;
                    IsFindIt = true;
                    break;
                }
            }

            if (!IsFindIt)
            {
                RegistryKey localPrintKey;
                RegistryKey classesRoot = Registry.ClassesRoot;
                // The executable path comes from the BaseExcute value under
                // HKEY_CLASSES_ROOT\localPrint.
                localPrintKey = classesRoot.OpenSubKey("localPrint");
                var BaseExcute = localPrintKey.GetValue("BaseExcute").ToString();
                ProcessStartInfo si = new ProcessStartInfo(BaseExcute);
                MyProcess = Process.Start(si);
                // MainWindowHandle is read right after the process starts, before it may have
                // created a window, so the handle can be zero and this message can go nowhere; the
                // send below waits for the window and reads the handle again.
                IntPtr ptr = MyProcess.MainWindowHandle;
                byte[] sarr = System.Text.Encoding.Default.GetBytes(link);
                int len = sarr.Length;
                COPYDATASTRUCT cds;
                cds.dwData = IntPtr.Zero;
                // cbData counts the encoded bytes plus one for the terminating null that LPStr
                // marshalling appends; a 10-character ASCII link gives 10 bytes and cbData 11.
                cds.cbData = len + 1;
                cds.lpData = link;
                SendMessage(ptr.ToInt32(), WM_COPYDATA, 0, ref cds);
            }

            //执行传参
            if (MyProcess != null)
            {
                Console.WriteLine(MyProcess.StartInfo);
                // A program just started has its window once its message loop is idle.
                MyProcess.WaitForInputIdle();
                // A process that was already running receives the link once, here; a process
                // started above can receive it twice.
                IntPtr ptr = MyProcess.MainWindowHandle;
                byte[] sarr = System.Text.Encoding.Default.GetBytes(link);
                int len = sarr.Length;
                COPYDATASTRUCT cds;
                cds.dwData = IntPtr.Zero;
                cds.cbData = len + 1;
                cds.lpData = link;
                // SendMessage blocks until the target window has handled the message, so the
                // marshalled string stays valid for the whole exchange.
                SendMessage(ptr.ToInt32(), WM_COPYDATA, 0, ref cds);
            }
        }
    }

    /// <summary>
    /// Holds one waybill's id, number and PDF value; here it only types the static list that the
    /// list-taking constructor replaces.
    /// </summary>
    public class Waybill
    {
        public string id { get; set; }
        public string WaybillNumber { get; set; }
        public string PDF { get; set; }
    }
}
