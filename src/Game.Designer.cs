namespace QuadeZo
{
    partial class Game
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.WB_MyGame = new System.Windows.Forms.WebBrowser();
            this.panel1 = new System.Windows.Forms.Panel();
            this.but_Cancel = new System.Windows.Forms.Button();
            this.but_OK = new System.Windows.Forms.Button();
            this.lab_Show = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // WB_MyGame
            // 
            this.WB_MyGame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WB_MyGame.Location = new System.Drawing.Point(0, 0);
            this.WB_MyGame.MinimumSize = new System.Drawing.Size(20, 20);
            this.WB_MyGame.Name = "WB_MyGame";
            this.WB_MyGame.ScriptErrorsSuppressed = true;
            this.WB_MyGame.ScrollBarsEnabled = false;
            this.WB_MyGame.Size = new System.Drawing.Size(560, 315);
            this.WB_MyGame.TabIndex = 11;
            this.WB_MyGame.TabStop = false;
            this.WB_MyGame.WebBrowserShortcutsEnabled = false;
            this.WB_MyGame.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.WB_MyGame_DocumentCompleted);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lab_Show);
            this.panel1.Controls.Add(this.but_Cancel);
            this.panel1.Controls.Add(this.but_OK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 315);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(560, 70);
            this.panel1.TabIndex = 12;
            // 
            // but_Cancel
            // 
            this.but_Cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(213)))), ((int)(((byte)(225)))));
            this.but_Cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.but_Cancel.ForeColor = System.Drawing.Color.Black;
            this.but_Cancel.Location = new System.Drawing.Point(297, 6);
            this.but_Cancel.Name = "but_Cancel";
            this.but_Cancel.Size = new System.Drawing.Size(118, 29);
            this.but_Cancel.TabIndex = 10;
            this.but_Cancel.Text = "取消";
            this.but_Cancel.UseVisualStyleBackColor = false;
            this.but_Cancel.Click += new System.EventHandler(this.but_Cancel_Click);
            // 
            // but_OK
            // 
            this.but_OK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(213)))), ((int)(((byte)(225)))));
            this.but_OK.ForeColor = System.Drawing.Color.Black;
            this.but_OK.Location = new System.Drawing.Point(146, 6);
            this.but_OK.Name = "but_OK";
            this.but_OK.Size = new System.Drawing.Size(118, 29);
            this.but_OK.TabIndex = 1;
            this.but_OK.Text = "确定";
            this.but_OK.UseVisualStyleBackColor = false;
            this.but_OK.Click += new System.EventHandler(this.but_OK_Click);
            // 
            // lab_Show
            // 
            this.lab_Show.AutoSize = true;
            this.lab_Show.Location = new System.Drawing.Point(3, 49);
            this.lab_Show.Name = "lab_Show";
            this.lab_Show.Size = new System.Drawing.Size(161, 12);
            this.lab_Show.TabIndex = 11;
            this.lab_Show.Text = "小提示：按“ctrl”可以多选";
            // 
            // Game
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(244)))), ((int)(((byte)(254)))));
            this.ClientSize = new System.Drawing.Size(560, 385);
            this.Controls.Add(this.WB_MyGame);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Game";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "管理游戏";
            this.Load += new System.EventHandler(this.Game_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.WebBrowser WB_MyGame;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button but_OK;
        private System.Windows.Forms.Button but_Cancel;
        private System.Windows.Forms.Label lab_Show;
    }
}
