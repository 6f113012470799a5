/*
 * Appends timestamped lines to Log.txt under Local.Path; WriteLogBegin and WriteLogEnd write
 * marker lines that bracket one run's messages.
 */
using System;
using System.IO;
using QuadeZo.Static;

namespace QuadeZo.Function
{
    /// <summary>
    /// 运行日志，写入程序目录下的 Log.txt
    /// </summary>
    public static class Log
    {
        private static readonly object Lock = new object();

        /// <summary>
        /// 一次运行开始
        /// </summary>
        public static void WriteLogBegin()
        {
            Write("========== 开始 ==========");
        }

        public static void WriteLog(string Mess)
        {
            Write(Mess);
        }

        /// <summary>
        /// 一次运行结束
        /// </summary>
        public static void WriteLogEnd()
        {
            Write("========== 结束 ==========");
        }

        private static void Write(string Mess)
        {
            // The lock keeps concurrent appends from interleaving, and the empty catch drops a
            // failed write silently instead of passing the error to the caller.
            lock (Lock)
            {
                try
                {
                    // Each line is the local time as year-month-day hours:minutes:seconds in
                    // 24-hour form, then a space, then the message.
                    File.AppendAllText(Path.Combine(Local.Path, "Log.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + Mess + Environment.NewLine);
                }
                catch (Exception) { }
            }
        }
    }
}
