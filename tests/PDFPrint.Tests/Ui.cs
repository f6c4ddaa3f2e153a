/*
 * Helpers that let tests drive WinForms from the test thread: waiting loops that pump messages so
 * events, timers and posted log writes can run, and control lookups by name. They also cover a
 * direct WndProc call that fakes WM_COPYDATA, an auto-closer for modal message boxes, and a small
 * HTTP server. Tests run one at a time because they share config.xml, the temp folder, port 8089
 * and the printer output folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PDFPrint.Tests
{
    /// <summary>
    /// Test helpers: wait while pumping the UI thread, send WM_COPYDATA in-process, answer the
    /// next message box, and serve files on 127.0.0.1.
    /// </summary>
    static class Ui
    {
        public static void WaitFor(Func<bool> condition, int seconds = 60)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                // Fails the test once the deadline passes; the condition is checked before the
                // deadline, so a condition already true passes at once.
                Assert.True(DateTime.Now < end, "timed out");
                // DoEvents runs queued UI work, such as BeginInvoke log lines and timer ticks,
                // between checks.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static void Pump(int milliseconds)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            // The condition depends only on time, so this pumps messages for the whole period.
            // WaitFor's 60-second limit makes any Pump longer than that fail.
            WaitFor(() => DateTime.Now > end);
        }

        public static T Find<T>(Control form, string name) where T : Control
        {
            // Searches nested controls too; Single throws when there are no matches or more than
            // one.
            return (T)form.Controls.Find(name, true).Single();
        }

        public static ToolStripItem Button(Control form, string name)
        {
            // Tool strip items are not Controls, so they are looked up by name in toolStrip1's
            // Items.
            return Find<ToolStrip>(form, "toolStrip1").Items[name];
        }

        public static MainForm OpenMainForm()
        {
            var form = new MainForm();
            form.Show();
            // The printer list containing "PDF" is taken as the sign that loading is done.
            WaitFor(() => Find<ComboBox>(form, "comInvoicePrinter").Items.Contains("PDF"));
            return form;
        }

        public static void SendCopyData(Form form, string text)
        {
            // cbData is the string's byte count in the system ANSI encoding plus the terminating
            // zero, so "abc" gives 4.
            var cds = new MainForm.COPYDATASTRUCT { lpData = text, cbData = Encoding.Default.GetByteCount(text) + 1 };
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(cds));
            try
            {
                Marshal.StructureToPtr(cds, ptr, false);
                // lParam points at the struct and wParam is zero; reading form.Handle creates the
                // window if it does not exist yet.
                object[] args = { Message.Create(form.Handle, 0x004A, IntPtr.Zero, ptr) };
                // WndProc is protected, hence reflection; no real message is sent, and it runs to
                // completion on this thread.
                typeof(MainForm).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, args);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
        }

        /// <summary>
        /// Runs action, closes the message box it opens and returns that box's caption.
        /// </summary>
        public static string AnswerMessageBox(Action action)
        {
            string caption = null;
            // A WinForms Timer ticks on this thread's message loop, which the modal box itself
            // runs, so the tick fires while action() is still blocked.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Finds the box by the type name MessageBoxForm among open forms, so this works
                // only where MessageBox shows a form of that name.
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    timer.Stop();
                    caption = box.Text;
                    box.Close();
                }
            };
            timer.Start();
            action();
            timer.Dispose();
            // Fails if action returned without any box being seen.
            Assert.NotNull(caption);
            return caption;
        }

        public static string ReadShared(string file)
        {
            // FileShare.ReadWrite allows reading a file that another writer still holds open.
            using (var reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return reader.ReadToEnd();
            }
        }
    }

    /// <summary>
    /// Serves fixed paths on 127.0.0.1; any other path answers 404.
    /// </summary>
    sealed class LocalServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Func<string, byte[]> _content;

        public LocalServer(int port, Func<string, byte[]> content)
        {
            _content = content;
            Prefix = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(Prefix);
            _listener.Start();
            _listener.BeginGetContext(Answer, null);
        }

        public string Prefix { get; private set; }

        private void Answer(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = _listener.EndGetContext(result);
                // The next accept is queued before serving, so a slow answer does not hold up
                // later requests.
                _listener.BeginGetContext(Answer, null);
            }
            catch (Exception)
            {
                // After Close, EndGetContext throws, which ends the accept loop quietly.
                return;
            }
            // Only the path is passed, so a query string does not affect the content chosen.
            byte[] body = _content(context.Request.Url.AbsolutePath);
            if (body == null)
            {
                context.Response.StatusCode = 404;
            }
            else
            {
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
            }
            // Closing the response sends it, with or without a body.
            context.Response.Close();
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
