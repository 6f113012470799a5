/*
 * A WinForms TextBox that can move focus to the next control when Enter is pressed and can force
 * typed letters to upper case through CharacterCasing.
 */
using System;
using System.Windows.Forms;

namespace QuadeZo.Controls.TextBox
{
    /// <summary>
    /// 文本框：TableFlag 时回车跳到下一个控件，Upper 时输入大写
    /// </summary>
    public class TextBox : System.Windows.Forms.TextBox
    {
        private string _Spare = "";
        private bool _TableFlag = true;
        private bool _Upper = false;

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (_TableFlag && e.KeyChar == '\r')
            {
                // Marking Enter as handled keeps the box from acting on it. Focus then moves
                // forward through tab stops, into nested containers, and wraps to the first
                // control after the last.
                e.Handled = true;
                if (Parent != null) Parent.SelectNextControl(this, true, true, true, true);
            }
            // Runs after the focus move, so KeyPress subscribers still receive Enter, but with
            // Handled already true.
            base.OnKeyPress(e);
        }

        /// <summary>
        /// 备用
        /// </summary>
        public string Spare
        {
            get { return _Spare; }
            set { _Spare = value; }
        }
        /// <summary>
        /// 回车跳到下一个控件
        /// </summary>
        public bool TableFlag
        {
            get { return _TableFlag; }
            set { _TableFlag = value; }
        }
        /// <summary>
        /// 输入大写
        /// </summary>
        public bool Upper
        {
            get { return _Upper; }
            set
            {
                _Upper = value;
                CharacterCasing = value ? CharacterCasing.Upper : CharacterCasing.Normal;
            }
        }
    }
}
