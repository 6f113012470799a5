/*
 * Settings dialog that loads two options from the INI file when it is shown and writes them back
 * on OK. Each option is stored as "1" or "0", encrypted with its own key, under keys "6" and "7"
 * of section UserInfo. Closing sets DialogResult, so a ShowDialog caller can tell OK from Cancel.
 */
using System;
using System.Windows.Forms;
using QuadeZo.Function;

namespace QuadeZo
{
    /// <summary>
    /// 设置：自动加速、关闭按钮
    /// </summary>
    public class FrmSet : Form
    {
        private Encrype En = new Encrype();
        private INIFile Ini = new INIFile();

        public FrmSet()
        {
            InitializeComponent();
            Icon = Properties.Resources.logo48;
        }

        private void FrmSet_Load(object sender, EventArgs e)
        {
            // A missing, empty or undecryptable value decrypts to "", so the box starts unchecked
            // and the minimise option is chosen.
            ckb_Link.Checked = En.DeText(Ini.IniReadValue("UserInfo", "6"), "Link") == "1";
            if (En.DeText(Ini.IniReadValue("UserInfo", "7"), "Radio") == "1") rbt_Exit.Checked = true; else rbt_Min.Checked = true;
        }

        private void but_OK_Click(object sender, EventArgs e)
        {
            // The keys passed to EnText here must match the ones DeText uses in FrmSet_Load;
            // otherwise the saved value reads back as "" and falls back to the defaults.
            Ini.IniWriteValue("UserInfo", "6", En.EnText(ckb_Link.Checked ? "1" : "0", "Link"));
            Ini.IniWriteValue("UserInfo", "7", En.EnText(rbt_Exit.Checked ? "1" : "0", "Radio"));
            // Setting DialogResult closes the modal form; both values have already been written by
            // then.
            DialogResult = DialogResult.OK;
        }

        private void but_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.gB_Link = new System.Windows.Forms.GroupBox();
            this.ckb_Link = new System.Windows.Forms.CheckBox();
            this.gB_Close = new System.Windows.Forms.GroupBox();
            this.rbt_Exit = new System.Windows.Forms.RadioButton();
            this.rbt_Min = new System.Windows.Forms.RadioButton();
            this.but_OK = new System.Windows.Forms.Button();
            this.but_Cancel = new System.Windows.Forms.Button();
            this.gB_Link.SuspendLayout();
            this.gB_Close.SuspendLayout();
            this.SuspendLayout();
            // 
            // gB_Link
            // 
            this.gB_Link.Controls.Add(this.ckb_Link);
            this.gB_Link.Location = new System.Drawing.Point(12, 12);
            this.gB_Link.Name = "gB_Link";
            this.gB_Link.Size = new System.Drawing.Size(250, 48);
            this.gB_Link.TabIndex = 0;
            this.gB_Link.TabStop = false;
            this.gB_Link.Text = "加速";
            // 
            // ckb_Link
            // 
            this.ckb_Link.AutoSize = true;
            this.ckb_Link.Location = new System.Drawing.Point(15, 21);
            this.ckb_Link.Name = "ckb_Link";
            this.ckb_Link.Size = new System.Drawing.Size(204, 16);
            this.ckb_Link.TabIndex = 0;
            this.ckb_Link.Text = "自动加速（选定节点后立即加速）";
            this.ckb_Link.UseVisualStyleBackColor = true;
            // 
            // gB_Close
            // 
            this.gB_Close.Controls.Add(this.rbt_Exit);
            this.gB_Close.Controls.Add(this.rbt_Min);
            this.gB_Close.Location = new System.Drawing.Point(12, 66);
            this.gB_Close.Name = "gB_Close";
            this.gB_Close.Size = new System.Drawing.Size(250, 70);
            this.gB_Close.TabIndex = 1;
            this.gB_Close.TabStop = false;
            this.gB_Close.Text = "关闭主窗口时";
            // 
            // rbt_Exit
            // 
            this.rbt_Exit.AutoSize = true;
            this.rbt_Exit.Location = new System.Drawing.Point(15, 20);
            this.rbt_Exit.Name = "rbt_Exit";
            this.rbt_Exit.Size = new System.Drawing.Size(71, 16);
            this.rbt_Exit.TabIndex = 0;
            this.rbt_Exit.Text = "退出程序";
            this.rbt_Exit.UseVisualStyleBackColor = true;
            // 
            // rbt_Min
            // 
            this.rbt_Min.AutoSize = true;
            this.rbt_Min.Location = new System.Drawing.Point(15, 44);
            this.rbt_Min.Name = "rbt_Min";
            this.rbt_Min.Size = new System.Drawing.Size(131, 16);
            this.rbt_Min.TabIndex = 1;
            this.rbt_Min.Text = "最小化到系统托盘";
            this.rbt_Min.UseVisualStyleBackColor = true;
            // 
            // but_OK
            // 
            this.but_OK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.but_OK.Location = new System.Drawing.Point(106, 146);
            this.but_OK.Name = "but_OK";
            this.but_OK.Size = new System.Drawing.Size(75, 25);
            this.but_OK.TabIndex = 2;
            this.but_OK.Text = "确定";
            this.but_OK.UseVisualStyleBackColor = true;
            this.but_OK.Click += new System.EventHandler(this.but_OK_Click);
            // 
            // but_Cancel
            // 
            this.but_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.but_Cancel.Location = new System.Drawing.Point(187, 146);
            this.but_Cancel.Name = "but_Cancel";
            this.but_Cancel.Size = new System.Drawing.Size(75, 25);
            this.but_Cancel.TabIndex = 3;
            this.but_Cancel.Text = "取消";
            this.but_Cancel.UseVisualStyleBackColor = true;
            this.but_Cancel.Click += new System.EventHandler(this.but_Cancel_Click);
            // 
            // FrmSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(244)))), ((int)(((byte)(254)))));
            this.ClientSize = new System.Drawing.Size(274, 183);
            this.Controls.Add(this.gB_Link);
            this.Controls.Add(this.gB_Close);
            this.Controls.Add(this.but_OK);
            this.Controls.Add(this.but_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSet";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置";
            this.Load += new System.EventHandler(this.FrmSet_Load);
            this.gB_Link.ResumeLayout(false);
            this.gB_Link.PerformLayout();
            this.gB_Close.ResumeLayout(false);
            this.gB_Close.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.GroupBox gB_Link;
        private System.Windows.Forms.CheckBox ckb_Link;
        private System.Windows.Forms.GroupBox gB_Close;
        private System.Windows.Forms.RadioButton rbt_Exit;
        private System.Windows.Forms.RadioButton rbt_Min;
        private System.Windows.Forms.Button but_OK;
        private System.Windows.Forms.Button but_Cancel;
    }
}
