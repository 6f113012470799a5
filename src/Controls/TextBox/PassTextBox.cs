/*
 * Keeps the real text in _TextV and, while the box is unfocused, shows only spaces of the same
 * length; gaining focus puts the real text back, and losing focus hides it again.
 */
using System;
using System.Windows.Forms;

namespace QuadeZo.Controls.TextBox
{
    public class PassTextBox : TextBox
    {
        public PassTextBox()
        {
        }
        private string _TextV = "";
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Any selection made by dragging collapses to a caret at the end, so the text cannot
            // be mouse-selected.
            if (this.SelectionLength > 0)
            {
                this.SelectionStart = this.TextLength;
                this.SelectionLength = 0;
            }
            base.OnMouseMove(e);
        }
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.Text =  _TextV;
            this.Select(this.Text.Length, 0);
            this.ScrollToCaret();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            _TextV = this.Text;
            this.Text = "";
            // Padding the just-cleared text gives only spaces, so a five-character value shows as
            // five blanks.
            this.Text = this.Text.PadLeft(_TextV.Length, ' ');
            base.OnLostFocus(e);
        }
        public string TextV
        {
            get
            {
                return _TextV;
            }
            set
            {
                _TextV = value;
                this.Text = "";
                // 有焦点时显示真实内容，失去焦点时 OnLostFocus 从这里取回
                if (this.Focused) this.Text = _TextV;
                else this.Text = this.Text.PadLeft(_TextV.Length, ' ');
            }
        }
    }
}
