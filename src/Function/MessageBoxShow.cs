/*
 * Wraps MessageBox.Show so every prompt uses one fixed caption and an OK button, differing only by
 * icon, while MessageYesNo returns the user's choice as a bool.
 */
using System.Windows.Forms;

namespace QuadeZo.Function
{
    public class MessageBoxShow
    {
        public static void Message(string Msg)
        {
            Message(Msg, MessageBoxIcon.Information);
        }

        public static void MessageWarning(string Msg)
        {
            Message(Msg, MessageBoxIcon.Warning);
        }

        public static void MessageError(string Msg)
        {
            Message(Msg, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shared private overload; the three public helpers differ only in passing Information,
        /// Warning or Error as the icon.
        /// </summary>
        private static void Message(string Msg, MessageBoxIcon mbi)
        {
            MessageBox.Show(Msg, "369加速器", MessageBoxButtons.OK, mbi, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// 询问确认操作，Yes，返回true
        /// </summary>
        /// <param name="Msg"></param>
        /// <returns></returns>
        public static bool MessageYesNo(string Msg)
        {
            // Yes is the default button, so pressing Enter returns true; No returns false.
            return MessageBox.Show(Msg, "369加速器", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes;
        }
    }
}
