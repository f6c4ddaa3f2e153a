/*
 * Writes timestamped, colour-coded lines into one RichTextBox. Calls from other threads are
 * re-posted to the box's UI thread and return before the line appears.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PDFPrint.Tools
{
    /// <summary>
    /// 日志面板：把日志行追加到窗口的RichTextBox，可在任意线程调用
    /// </summary>
    public class WriteLog
    {
        private RichTextBox _richText;

        /// <summary>
        /// The log of the last created panel, for callers that have no reference to it.
        /// </summary>
        public static WriteLog Current { get; private set; }

        public WriteLog(RichTextBox richText)
        {
            _richText = richText;
            // Each new instance replaces the previous one, so Current is always the last log
            // built.
            Current = this;
        }

        public void LogMessage(string message)
        {
            Append(message, Color.Black);
        }

        public void LogSuccess(string message)
        {
            Append(message, Color.Green);
        }

        public void LogError(string message)
        {
            Append(message, Color.Red);
        }

        private void Append(string message, Color color)
        {
            if (_richText.InvokeRequired)
            {
                // BeginInvoke queues the call and returns at once. Lines posted from one thread
                // keep their order, but the box needs a window handle by then.
                _richText.BeginInvoke(new Action(() => Append(message, color)));
                return;
            }
            // Moving the selection to the end before setting its colour makes the colour apply
            // only to the text appended next.
            _richText.SelectionStart = _richText.TextLength;
            _richText.SelectionColor = color;
            // The time has no date, as in "14:05:09 Printed".
            _richText.AppendText(DateTime.Now.ToString("HH:mm:ss") + " " + message + Environment.NewLine);
        }
    }
}
