/*
 * Handles unhandled UI-thread exceptions: the message is logged first, then either a control is
 * re-registered and the user is asked to reconnect, or the error is shown with Abort, Retry and
 * Ignore choices.
 */
using System;
using System.Windows.Forms;
using QuadeZo.Model;

namespace QuadeZo.Function
{
    /// <summary>
    /// 捕获所有未处理异常
    /// </summary>
    public class Error
    {
        public static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            string ErrorMessage = string.Format("未处理错误: \n{0}\n", e.Exception.Message);
            Log.WriteLog(ErrorMessage);

            // Matches only when the exception message contains the FNSDLL identifier text.
            if (ErrorMessage.IndexOf(Const.FNSDLL) >= 0)
            {//错误信息处理，避免用户出现无用信息
                Regsvr.RegsvrDllForce();
                System.Windows.Forms.MessageBox.Show("控件注册，请重新连接！", "提示");
            }
            else
            {
                ErrorMessage = ErrorMessage + Environment.NewLine;
                DialogResult dr = System.Windows.Forms.MessageBox.Show(ErrorMessage, "错误", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error);
                // Only Abort exits; Retry and Ignore both just return and the application keeps
                // running.
                if (dr == DialogResult.Abort)
                {
                    Application.Exit();
                }
            }
        }
    }
}
