using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace BeldaLor
{
    /// <summary>
    /// The program log: every line goes to the trace output and into entries, which the main
    /// window shows; drivers also report their state on their node of the hardware tree.
    /// </summary>
    public class Log
    {
        public enum LogLevelEnum
        {
            Normal,
            Full,
            Verbose
        }

        public static readonly Log instance = new Log();
        public static readonly List<string> entries = new List<string>();

        /// <summary>The file a named log writes: &lt;name&gt;.txt in the working folder (007's crash log).</summary>
        private readonly string file;

        public Log()
        {
        }

        public Log(string name)
        {
            file = name + ".txt";
        }

        /// <summary>Appends a time-stamped line to the named log's file.</summary>
        public void log(string message)
        {
            lock (this)
                System.IO.File.AppendAllText(file, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
        }

        public static void log(string source, Exception ex)
        {
            log(source, ex == null ? "" : ex.ToString(), true);
        }

        public static void log(string source, string message, bool error)
        {
            string line = string.Format("{0:HH:mm:ss} {1}{2}: {3}", DateTime.Now, error ? "ERROR " : "", source, message);
            lock (entries)
                entries.Add(line);
            Trace.WriteLine(line);
        }

        public static void log(string source, string message, Exception ex, bool error)
        {
            log(source, message + (ex == null ? "" : ": " + ex), error);
        }

        public static void log(TreeNode node, string source, string message, bool error)
        {
            setInfoNode(node, message);
            log(source, message, error);
        }

        public void log(string message, bool error)
        {
            log("", message, error);
        }

        /// <summary>Logs a block of bytes sent (outgoing) or received on a device link.</summary>
        public static void logIO(string source, bool outgoing, byte[] data, int length)
        {
            log(source, (outgoing ? "> " : "< ") + BitConverter.ToString(data, 0, Math.Min(length, data.Length)), false);
        }

        /// <summary>
        /// Logs a text sent or received on a device link, as logIO does for bytes. The second flag's
        /// meaning is in no file; it does not change the line.
        /// </summary>
        public static void logIO(string source, bool outgoing, bool flag, string text)
        {
            log(source, (outgoing ? "> " : "< ") + text, false);
        }

        public static void setInfoNode(TreeNode node, string text)
        {
            if (node == null)
                return;
            if (node.TreeView != null && node.TreeView.InvokeRequired)
                node.TreeView.BeginInvoke(new Action(() => node.Text = text));
            else
                node.Text = text;
        }
    }
}
