/*
 * Entry point that allows only one running copy, shows the login dialog, and opens the main window
 * only after a successful login.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.Cryptography;
using System.IO;
using System.Threading;
using QuadeZo.Function;
using Microsoft.Win32;

namespace QuadeZo
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.ThreadException += new ThreadExceptionEventHandler(Error.Application_ThreadException);
            string pcName = Process.GetCurrentProcess().ProcessName;
            // The name lookup includes this process, so a second copy sees two entries, upper
            // bound 1, and exits with a warning.
            if (Process.GetProcessesByName(pcName).GetUpperBound(0) > 0)
            {
                MessageBox.Show("该程序已启动！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Application.Exit();
            }
            else
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Static.Local.Path = Application.StartupPath;
                Login i = new Login();
                // Any result other than OK writes the closing log entry and ends without starting
                // the main window.
                if (i.ShowDialog() == DialogResult.OK)
                {
                    i.Close();
                    Application.Run(new Main());
                }
                else
                {
                    Log.WriteLogEnd();
                    i.Close();
                }
            }
        }



    }
}
