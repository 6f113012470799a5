/*
 * Runs one command line through cmd.exe with no window, blocking until it finishes and discarding
 * its output.
 */
using System.Diagnostics;

namespace QuadeZo.Function
{
    public class DOSCMD
    {
        /// <summary>
        /// 执行CMD命令
        /// </summary>
        /// <param name="Command"></param>
        public void Cmd(string Command)
        {
            Process p = null;
            p = new Process();
            p.StartInfo.FileName = "cmd.exe";
            p.StartInfo.UseShellExecute = false; // 不使用系统外壳程序启动进程
            p.StartInfo.RedirectStandardInput = false; // 在DOS命令中不重定向输入
            p.StartInfo.RedirectStandardOutput = false; // 不从DOS命令的输出流获取输出信息
            p.StartInfo.RedirectStandardError = true;     //在dos命令中重定向错误输出
            p.StartInfo.CreateNoWindow = true; // 不创建新窗口
            // /C makes cmd.exe run the command and then exit, which is what lets WaitForExit
            // return; the command text is appended as given, without added quoting.
            p.StartInfo.Arguments = "/C " + Command;
            p.Start(); // 启动程序
            p.StandardError.ReadToEnd(); // 读完错误输出，免得管道写满后命令停住
            // Returns only after cmd.exe exits, so the caller's thread is held for the whole
            // command.
            p.WaitForExit();//等待程序执行完退出进程   
            p.Close(); // 关闭Process

        }
    }
}
