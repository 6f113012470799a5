/*
 * Small system helpers that report the OS version string and restart the machine.
 */
using System;
using System.Diagnostics;

namespace QuadeZo.Function
{
    public static class PCTool
    {
        /// <summary>
        /// 操作系统
        /// </summary>
        public static string GetSystemCheck()
        {
            return Environment.OSVersion.VersionString;
        }

        /// <summary>
        /// 重启计算机
        /// </summary>
        public static void ReBoot()
        {
            // -r restarts and -t 0 sets a zero-second delay; Process.Start returns without
            // waiting.
            Process.Start("shutdown.exe", "-r -t 0");
        }
    }
}
