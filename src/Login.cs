/*
 * Runs the client's startup login window. On load, two background threads fetch the server node
 * list and check for updates by comparing local file MD5 hashes against a downloaded version list,
 * while the login panel stays disabled. When the update check finishes, the panel is re-enabled
 * and, if auto-login is on, the login starts itself. Login, and then loading the user's game list,
 * each run on their own worker thread and report back through Invoke so that only the UI thread
 * touches controls. Credentials and checkbox states are kept encrypted in an INI file under the
 * "UserInfo" section.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Data;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Sunisoft.IrisSkin;
using QuadeZo.Function;
using QuadeZo.SServer;
using QuadeZo.Static;
using CompressDataSet;
using System.Security.Cryptography;

namespace QuadeZo
{
    /// <summary>
    /// Modal login dialog; it closes with DialogResult.OK once the user's game list has been loaded
    /// into Local.MyGameDs, or with Cancel if the update download fails and the user agrees to
    /// close.
    /// </summary>
    public class Login : Form
    {
        private System.ComponentModel.IContainer components = null;

        private Panel panel_Top;
        private Panel panel_Mid;
        private Label lab_Pass;
        private Label lab_UserName;
        private CheckBox ckb_Login;
        private CheckBox ckb_Pass;
        private WebBrowser WB_UserLogin;
        private Controls.TextBox.PassTextBox txt_Pass;
        private Controls.TextBox.TextBox txt_UserName;
        private WebBrowser WB_Advertising;
        private Panel panel_Bottom;
        private Label lab_State;
        private Label lab_Register;
        private Label lab_GetPassword;
        private Button but_Login;
        private Label lab_URL;

        /// <summary>
        /// Delegates that worker threads pass to Invoke so their results are applied on the UI
        /// thread; each one is assigned just before its thread starts.
        /// </summary>
        private SUserLoginCallback SLoginCallBack;
        private SetGameCallback GameAdd;
        private BindNodeCallback SBindNodeCallBack;
        private SetVerCallback SBindVerCallBack;

        private SkinEngine Skin = new SkinEngine();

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
            this.panel_Top = new System.Windows.Forms.Panel();
            this.WB_Advertising = new System.Windows.Forms.WebBrowser();
            this.panel_Mid = new System.Windows.Forms.Panel();
            this.but_Login = new System.Windows.Forms.Button();
            this.lab_GetPassword = new System.Windows.Forms.Label();
            this.lab_Register = new System.Windows.Forms.Label();
            this.WB_UserLogin = new System.Windows.Forms.WebBrowser();
            this.ckb_Login = new System.Windows.Forms.CheckBox();
            this.ckb_Pass = new System.Windows.Forms.CheckBox();
            this.lab_Pass = new System.Windows.Forms.Label();
            this.lab_UserName = new System.Windows.Forms.Label();
            this.panel_Bottom = new System.Windows.Forms.Panel();
            this.lab_State = new System.Windows.Forms.Label();
            this.lab_URL = new System.Windows.Forms.Label();
            this.txt_Pass = new QuadeZo.Controls.TextBox.PassTextBox();
            this.txt_UserName = new QuadeZo.Controls.TextBox.TextBox();
            this.panel_Top.SuspendLayout();
            this.panel_Mid.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.WB_Advertising);
            this.panel_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Top.Location = new System.Drawing.Point(0, 0);
            this.panel_Top.Name = "panel_Top";
            this.panel_Top.Size = new System.Drawing.Size(330, 100);
            this.panel_Top.TabIndex = 1;
            // 
            // WB_Advertising
            // 
            this.WB_Advertising.Dock = System.Windows.Forms.DockStyle.Top;
            this.WB_Advertising.Location = new System.Drawing.Point(0, 0);
            this.WB_Advertising.MinimumSize = new System.Drawing.Size(20, 20);
            this.WB_Advertising.Name = "WB_Advertising";
            this.WB_Advertising.ScrollBarsEnabled = false;
            this.WB_Advertising.Size = new System.Drawing.Size(330, 100);
            this.WB_Advertising.TabIndex = 10;
            this.WB_Advertising.TabStop = false;
            this.WB_Advertising.WebBrowserShortcutsEnabled = false;
            // 
            // panel_Mid
            // 
            this.panel_Mid.Controls.Add(this.but_Login);
            this.panel_Mid.Controls.Add(this.lab_GetPassword);
            this.panel_Mid.Controls.Add(this.lab_Register);
            this.panel_Mid.Controls.Add(this.txt_Pass);
            this.panel_Mid.Controls.Add(this.txt_UserName);
            this.panel_Mid.Controls.Add(this.WB_UserLogin);
            this.panel_Mid.Controls.Add(this.ckb_Login);
            this.panel_Mid.Controls.Add(this.ckb_Pass);
            this.panel_Mid.Controls.Add(this.lab_Pass);
            this.panel_Mid.Controls.Add(this.lab_UserName);
            this.panel_Mid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Mid.Location = new System.Drawing.Point(0, 100);
            this.panel_Mid.Name = "panel_Mid";
            this.panel_Mid.Size = new System.Drawing.Size(330, 101);
            this.panel_Mid.TabIndex = 0;
            // 
            // but_Login
            // 
            this.but_Login.Cursor = System.Windows.Forms.Cursors.Hand;
            this.but_Login.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.but_Login.Location = new System.Drawing.Point(202, 67);
            this.but_Login.Name = "but_Login";
            this.but_Login.Size = new System.Drawing.Size(70, 25);
            this.but_Login.TabIndex = 14;
            this.but_Login.Text = "登陆";
            this.but_Login.UseVisualStyleBackColor = true;
            this.but_Login.Click += new System.EventHandler(this.but_Login_Click);
            // 
            // lab_GetPassword
            // 
            this.lab_GetPassword.AutoSize = true;
            this.lab_GetPassword.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lab_GetPassword.Location = new System.Drawing.Point(271, 44);
            this.lab_GetPassword.Name = "lab_GetPassword";
            this.lab_GetPassword.Size = new System.Drawing.Size(53, 12);
            this.lab_GetPassword.TabIndex = 13;
            this.lab_GetPassword.Text = "找回密码";
            this.lab_GetPassword.Click += new System.EventHandler(this.lab_GetPassword_Click);
            // 
            // lab_Register
            // 
            this.lab_Register.AutoSize = true;
            this.lab_Register.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lab_Register.Location = new System.Drawing.Point(271, 16);
            this.lab_Register.Name = "lab_Register";
            this.lab_Register.Size = new System.Drawing.Size(53, 12);
            this.lab_Register.TabIndex = 12;
            this.lab_Register.Text = "注册账号";
            this.lab_Register.Click += new System.EventHandler(this.lab_Register_Click);
            // 
            // WB_UserLogin
            // 
            this.WB_UserLogin.Location = new System.Drawing.Point(288, 67);
            this.WB_UserLogin.MinimumSize = new System.Drawing.Size(20, 20);
            this.WB_UserLogin.Name = "WB_UserLogin";
            this.WB_UserLogin.ScrollBarsEnabled = false;
            this.WB_UserLogin.Size = new System.Drawing.Size(39, 24);
            this.WB_UserLogin.TabIndex = 9;
            this.WB_UserLogin.Visible = false;
            this.WB_UserLogin.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.WB_UserLogin_DocumentCompleted);
            // 
            // ckb_Login
            // 
            this.ckb_Login.AutoSize = true;
            this.ckb_Login.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ckb_Login.Location = new System.Drawing.Point(126, 71);
            this.ckb_Login.Name = "ckb_Login";
            this.ckb_Login.Size = new System.Drawing.Size(70, 16);
            this.ckb_Login.TabIndex = 4;
            this.ckb_Login.Text = "自动登陆";
            this.ckb_Login.UseVisualStyleBackColor = true;
            this.ckb_Login.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // ckb_Pass
            // 
            this.ckb_Pass.AutoSize = true;
            this.ckb_Pass.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ckb_Pass.Location = new System.Drawing.Point(50, 71);
            this.ckb_Pass.Name = "ckb_Pass";
            this.ckb_Pass.Size = new System.Drawing.Size(70, 16);
            this.ckb_Pass.TabIndex = 3;
            this.ckb_Pass.Text = "记住密码";
            this.ckb_Pass.UseVisualStyleBackColor = true;
            this.ckb_Pass.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // lab_Pass
            // 
            this.lab_Pass.AutoSize = true;
            this.lab_Pass.Location = new System.Drawing.Point(37, 43);
            this.lab_Pass.Name = "lab_Pass";
            this.lab_Pass.Size = new System.Drawing.Size(41, 12);
            this.lab_Pass.TabIndex = 1;
            this.lab_Pass.Text = "密码：";
            // 
            // lab_UserName
            // 
            this.lab_UserName.AutoSize = true;
            this.lab_UserName.Location = new System.Drawing.Point(37, 15);
            this.lab_UserName.Name = "lab_UserName";
            this.lab_UserName.Size = new System.Drawing.Size(41, 12);
            this.lab_UserName.TabIndex = 0;
            this.lab_UserName.Text = "账号：";
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.lab_State);
            this.panel_Bottom.Controls.Add(this.lab_URL);
            this.panel_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_Bottom.Location = new System.Drawing.Point(0, 201);
            this.panel_Bottom.Name = "panel_Bottom";
            this.panel_Bottom.Size = new System.Drawing.Size(330, 24);
            this.panel_Bottom.TabIndex = 3;
            // 
            // lab_State
            // 
            this.lab_State.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lab_State.Location = new System.Drawing.Point(0, 0);
            this.lab_State.Name = "lab_State";
            this.lab_State.Size = new System.Drawing.Size(212, 24);
            this.lab_State.TabIndex = 17;
            this.lab_State.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab_URL
            // 
            this.lab_URL.Cursor = System.Windows.Forms.Cursors.Default;
            this.lab_URL.Dock = System.Windows.Forms.DockStyle.Right;
            this.lab_URL.Location = new System.Drawing.Point(212, 0);
            this.lab_URL.Name = "lab_URL";
            this.lab_URL.Size = new System.Drawing.Size(118, 24);
            this.lab_URL.TabIndex = 19;
            this.lab_URL.Text = "版权所有：示例科技";
            this.lab_URL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_Pass
            // 
            this.txt_Pass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Pass.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.txt_Pass.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txt_Pass.Location = new System.Drawing.Point(80, 38);
            this.txt_Pass.Name = "txt_Pass";
            this.txt_Pass.PasswordChar = '*';
            this.txt_Pass.Size = new System.Drawing.Size(188, 23);
            this.txt_Pass.Spare = "";
            this.txt_Pass.TabIndex = 1;
            this.txt_Pass.TableFlag = false;
            this.txt_Pass.Tag = "";
            this.txt_Pass.TextV = "";
            this.txt_Pass.Upper = false;
            this.txt_Pass.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Pass_KeyPress);
            // 
            // txt_UserName
            // 
            this.txt_UserName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_UserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.txt_UserName.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txt_UserName.Location = new System.Drawing.Point(80, 10);
            this.txt_UserName.Name = "txt_UserName";
            this.txt_UserName.Size = new System.Drawing.Size(188, 23);
            this.txt_UserName.Spare = "";
            this.txt_UserName.TabIndex = 0;
            this.txt_UserName.TableFlag = true;
            this.txt_UserName.Tag = "";
            this.txt_UserName.Upper = false;
            // 
            // Login
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(244)))), ((int)(((byte)(254)))));
            this.ClientSize = new System.Drawing.Size(330, 225);
            this.Controls.Add(this.panel_Mid);
            this.Controls.Add(this.panel_Bottom);
            this.Controls.Add(this.panel_Top);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Login";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "lanvefen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Login_FormClosing);
            this.Load += new System.EventHandler(this.Login_Load);
            this.panel_Top.ResumeLayout(false);
            this.panel_Mid.ResumeLayout(false);
            this.panel_Mid.PerformLayout();
            this.panel_Bottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Web service proxy shared by every worker thread; the constructor gives it its URL and
        /// authentication header before any call is made.
        /// </summary>
        QuadeZo.SServer.Server WebSer = new QuadeZo.SServer.Server();

        private delegate void SUserLoginCallback(int Value);      //声明委托
        private Thread UThread = null;

        private delegate void SetGameCallback(DataSet ds);        //声明委托
        private Thread GThread = null;

        private delegate void BindNodeCallback(DataSet Value);    //声明委托
        private Thread NodeThread = null;

        /// <summary>
        /// Counts how many times WB_UserLogin has been sent to the login page; the third retry
        /// makes it report a connection failure.
        /// </summary>
        private int WB_i = 0;

        Encrype En = new Encrype();
        INIFile Ini = new INIFile();

        /// <summary>
        /// Besides building the controls, this loads the skin, disables the advert browser's
        /// context menu and shortcuts, and sets up the service proxy.
        /// </summary>
        public Login()
        {
            InitializeComponent();
            Icon = QuadeZo.Properties.Resources.logo48;
            Skin.SkinFile = "skin\\MSN.ssk";

            WB_Advertising.ContextMenuStrip = null;
            WB_Advertising.IsWebBrowserContextMenuEnabled = false;
            WB_Advertising.WebBrowserShortcutsEnabled = false;
            WB_Advertising.Navigate("http://client.accel.example/Client/AdvertisingLogin.aspx");

            // The header is attached once here, so every later WebSer call (login, game list, node
            // list) carries the same encrypted credentials.
            MySoapHeader Header = new MySoapHeader();
            WebSer.Url = "http://client.accel.example/Client/WebS/Server.asmx";
            Header.UserName = En.EnText("<SOAP_USERNAME>");
            Header.PassWord = En.EnText("<SOAP_PASSWORD>");
            WebSer.MySoapHeaderValue = Header;
        }

        /// <summary>
        /// The order matters: the node list loads independently, the panel is locked until the
        /// update check finishes, and saved settings are read before the version thread starts,
        /// because SetVersion may trigger auto-login with them.
        /// </summary>
        private void Login_Load(object sender, EventArgs e)
        {
            NodeThread = new Thread(new ThreadStart(SThreadProcNode));
            SBindNodeCallBack = new BindNodeCallback(SetNode);
            NodeThread.IsBackground = true;
            NodeThread.Priority = ThreadPriority.AboveNormal;
            NodeThread.Start();
            Log.WriteLogBegin();
            Log.WriteLog("操作系统：" + PCTool.GetSystemCheck());

            // Stays disabled until SetVersion runs on the UI thread, so the user cannot log in
            // while the update check is still running.
            panel_Mid.Enabled = false;
            lab_State.Text = "正在验证更新....";

            this.Text += Const.Version;

            // Setting Checked fires CheckedChanged, which writes the flag back. If auto-login is
            // "1", ckb_Pass is forced on, and even if key "1" then reads "0", the handler sets it
            // back to true.
            if (En.DeText(Ini.IniReadValue("UserInfo", "2"), "Check") == "1") ckb_Login.Checked = true; else ckb_Login.Checked = false;
            if (En.DeText(Ini.IniReadValue("UserInfo", "1"), "Check") == "1") ckb_Pass.Checked = true; else ckb_Pass.Checked = false;
            // The password is restored only when remember-password is on; otherwise the field
            // stays empty and only the user name is filled in.
            if (ckb_Pass.Checked) txt_Pass.TextV = En.DeText(Ini.IniReadValue("UserInfo", "4"), "Pass");
            txt_UserName.Text = En.DeText(Ini.IniReadValue("UserInfo", "3"), "UserName");
            // 读出保存的账号之后再验证更新：更新验证完成时自动登陆要用到它们
            VerThread = new Thread(new ThreadStart(SThreadProcVer));
            SBindVerCallBack = new SetVerCallback(SetVersion);
            VerThread.IsBackground = true;
            VerThread.Start();

            Regsvr.RegsvrDll();
        }

        /// <summary>
        /// Stops any login, game-list, node or version worker that is still running, so none of
        /// them can Invoke into a form that has closed.
        /// </summary>
        private void Login_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (UThread != null) UThread.Abort();
            if (GThread != null) GThread.Abort();
            if (NodeThread != null) NodeThread.Abort();
            if (VerThread != null) VerThread.Abort();
        }

        /// <summary>
        /// Shared entry point for the button, the Enter key in the password box and auto-login; it
        /// copies the credentials into Local.User, where ULogin reads them on the worker thread.
        /// </summary>
        private void but_Login_Click(object sender, EventArgs e)
        {
            Log.WriteLog("账号登陆！");
            Local.User.UserName = txt_UserName.Text;
            Local.User.Password = txt_Pass.TextV;
            txt_UserName.Enabled = false;
            txt_Pass.Enabled = false;
            but_Login.Enabled = false;

            lab_State.Text = "正在验证用户...";
            // Lets the status text repaint and the disabled controls update before the worker
            // thread starts.
            Application.DoEvents();
            UThread = new Thread(new ThreadStart(SThreadProcLogin));
            SLoginCallBack = new SUserLoginCallback(SSetText);
            UThread.IsBackground = true;
            UThread.Start();
        }

        private void glassButton1_Click(object sender, EventArgs e)
        {
            #region 检查是否存连接
            int bufSize = 0;

            RASAPI.RASCONN temp = new RASAPI.RASCONN();
            temp.dwSize = System.Runtime.InteropServices.Marshal.SizeOf(temp);
            int cc = 0;
            int ret = 0;

            bufSize = System.Runtime.InteropServices.Marshal.SizeOf(temp);

            ret = RASAPI.RasEnumConnections(ref temp, ref bufSize, ref cc);

            if (ret != 0)
            {
                return;
            }

            int retCode = 0;
            int entries = 1;
            int entrySize = 0;
            int nSize = 0;
            RASAPI.RasEntryName[] retEntry = null;

            entrySize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(RASAPI.RasEntryName));
            nSize = entries * entrySize;
            retEntry = new RASAPI.RasEntryName[entries];
            retEntry[0].dwSize = entrySize;

            retCode = RASAPI.RasEnumEntries(null, null, retEntry, ref nSize, out entries);

            if (entries > 0)
            {
                retEntry = new RASAPI.RasEntryName[entries];

                for (int j = 0; j < retEntry.Length; j++)
                {
                    retEntry[j].dwSize = entrySize;
                }

                retCode = RASAPI.RasEnumEntries(null, null, retEntry, ref nSize, out entries);
            }
            #endregion
        }

        /// <summary>
        /// Handles the page-title login path: a title of "True" or "False" is the answer, and any
        /// other title causes another request, up to three retries.
        /// </summary>
        private void WB_UserLogin_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (WB_i == 3)
            {
                txt_UserName.Enabled = true;
                txt_Pass.Enabled = true;
                but_Login.Enabled = true;
                lab_State.Text = "服务器连接失败！";
            }
            else
            {
                string Values = WB_UserLogin.DocumentTitle;
                // Any title other than the two answers is taken as a page that has not loaded
                // properly, so the request is sent again and counted.
                if (Values != "True" && Values != "False")
                {
                    string URL = "http://client.accel.example/Client/UserLogin.aspx?UN=" + En.EnText(Local.User.UserName) + "&PASS=" + En.EnText(Local.User.Password);
                    WB_UserLogin.Navigate(URL, false);
                    WB_i++;
                }
                else
                {
                    WB_i = 0;
                    if (Values == "False")
                    {
                        txt_UserName.Enabled = true;
                        txt_Pass.Enabled = true;
                        but_Login.Enabled = true;
                        txt_UserName.Focus();
                        lab_State.Text = "用户名或密码错误！";
                        Log.WriteLog("用户名或密码错误！");
                    }
                    else
                    {
                        string text = WB_UserLogin.Document.Body.InnerText;
                        // The body has the same layout as the SOAP reply in ULogin: an encrypted
                        // token, then '%', then the value passed to Fun.NetSet.
                        string[] s = text.Split('%');
                        Fun.NetSet(s[1]);
                        string Token = En.DeText(s[0]);
                        string[] s1 = Token.Split('%');
                        Local.User.Day = s1[1];
                        Local.User.Type = s1[2];
                        Local.User.TypeName = s1[3];
                        Local.User.Appe = s1[4];
                        Local.User.Place = s1[5];
                        Local.User.Pause = s1[6];
                        Local.User.IsPass = s1[7];

                        // Same success rule as ULogin: only IsPass equal to "1" lets the login go
                        // on to loading the game list.
                        if (Local.User.IsPass != "1")
                        {
                            txt_UserName.Enabled = true;
                            txt_Pass.Enabled = true;
                            but_Login.Enabled = true;
                            lab_State.Text = "账号未激活！";
                            Log.WriteLog("账号未激活！");
                        }
                        else
                        {
                            lab_State.Text = "验证成功！";
                            Ini.IniWriteValue("UserInfo", "3", En.EnText(Local.User.UserName, "UserName"));
                            if (ckb_Pass.Checked) Ini.IniWriteValue("UserInfo", "4", En.EnText(Local.User.Password, "Pass")); else Ini.IniWriteValue("UserInfo", "4", En.EnText("Pass", "Pass"));
                            lab_State.Text = "读取用户游戏列表！";
                            GThread = new Thread(new ThreadStart(SThreadProcGame));
                            GameAdd = new SetGameCallback(SetGame);
                            GThread.Start();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shared by both checkboxes. Auto-login implies remember-password, so ckb_Pass cannot stay
        /// unchecked while ckb_Login is checked. Both flags are saved as an encrypted "1" or "0".
        /// </summary>
        private void CheckedChanged(object sender, EventArgs e)
        {
            if (ckb_Login.Checked)
            {
                // When this changes ckb_Pass, it fires this handler again; the second pass writes
                // the same values, so the INI ends up consistent.
                ckb_Pass.Checked = true;
                Ini.IniWriteValue("UserInfo", "2", En.EnText("1", "Check"));
            }
            else Ini.IniWriteValue("UserInfo", "2", En.EnText("0", "Check"));

            if (ckb_Pass.Checked) Ini.IniWriteValue("UserInfo", "1", En.EnText("1", "Check")); else Ini.IniWriteValue("UserInfo", "1", En.EnText("0", "Check"));
        }

        #region 验证用户
        /// <summary>
        /// Returns a status code that SSetText reads: 1 if the service call or reply parsing
        /// throws, 2 if the token is empty, 3 if the account is not activated, 4 if the login
        /// succeeded.
        /// </summary>
        private int ULogin()
        {
            string Token = "";
            string Values = "";
            try
            {
                Values = WebSer.GetLogin(En.EnText(Local.User.UserName), En.EnText(Local.User.Password));
                // A reply with no '%' makes s[1] throw inside the try, which is reported as code
                // 1, the connection failure.
                string[] s = Values.Split('%');
                Fun.NetSet(s[1]);
                Token = En.DeText(s[0]);
            }
            catch (Exception) { return 1; }

            if (Token == "")
            {
                return 2;
            }
            else
            {
                // Field 0 of the token is skipped. For example, "a%b%c%d%e%f%g%1" sets Day="b" and
                // so on through IsPass="1", which gives code 4.
                string[] s1 = Token.Split('%');
                Local.User.Day = s1[1];
                Local.User.Type = s1[2];
                Local.User.TypeName = s1[3];
                Local.User.Appe = s1[4];
                Local.User.Place = s1[5];
                Local.User.Pause = s1[6];
                Local.User.IsPass = s1[7];

                if (Local.User.IsPass != "1")
                    return 3;
                else
                    return 4;
            }
        }

        /// <summary>
        /// Runs on UThread: the blocking service call happens here, and Invoke then hands the code
        /// to SSetText on the UI thread.
        /// </summary>
        private void SThreadProcLogin()
        {
            this.Invoke(SLoginCallBack, new object[] { ULogin() });
        }

        /// <summary>
        /// Every failure code re-enables the inputs for another try; only code 4 leaves them locked
        /// while the game list loads.
        /// </summary>
        private void SSetText(int Values)
        {
            switch (Values)
            {
                case 1:
                    lab_State.Text = "服务器连接失败！";
                    txt_UserName.Enabled = true;
                    txt_Pass.Enabled = true;
                    but_Login.Enabled = true;
                    break;
                case 2:
                    txt_UserName.Focus();
                    lab_State.Text = "用户名或密码错误！";
                    txt_UserName.Enabled = true;
                    txt_Pass.Enabled = true;
                    but_Login.Enabled = true;
                    Log.WriteLog("用户名或密码错误！");
                    break;
                case 3:
                    txt_UserName.Focus();
                    lab_State.Text = "账号未激活！";
                    txt_UserName.Enabled = true;
                    txt_Pass.Enabled = true;
                    but_Login.Enabled = true;
                    Log.WriteLog("账号未激活！");
                    MessageBoxShow.Message("请通过邮箱激活账号！");
                    break;
                case 4:
                    lab_State.Text = "验证成功！";
                    Ini.IniWriteValue("UserInfo", "3", En.EnText(Local.User.UserName, "UserName"));
                    // When remember-password is off, the encrypted word "Pass" is stored instead
                    // of the real password; Login_Load never reads it back in that case.
                    if (ckb_Pass.Checked) Ini.IniWriteValue("UserInfo", "4", En.EnText(Local.User.Password, "Pass")); else Ini.IniWriteValue("UserInfo", "4", En.EnText("Pass", "Pass"));
                    lab_State.Text = "读取用户游戏列表....";
                    GThread = new Thread(new ThreadStart(SThreadProcGame));
                    GameAdd = new SetGameCallback(SetGame);
                    GThread.IsBackground = true;
                    GThread.Start();
                    break;
            }
        }
        #endregion

        #region 获取游戏列表
        /// <summary>
        /// Runs on GThread; the deserialised game list is handed to SetGame on the UI thread.
        /// </summary>
        private void SThreadProcGame()
        {
            this.Invoke(GameAdd, new object[] { GetUserGame() });
        }

        private void SetGame(DataSet ds)
        {
            Local.MyGameDs = ds;
            // Setting DialogResult closes the modal form; this happens even when GetUserGame
            // returned null after a failure.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The service returns compressed bytes. They are decompressed, then a BinaryFormatter,
        /// restricted by SurrogateBinder, rebuilds a DataSetSurrogate, which is turned into a
        /// DataSet. Any failure gives null.
        /// </summary>
        private DataSet GetUserGame()
        {
            try
            {
                byte[] b1 = WebSer.GetUserGameByte(En.EnText(Local.User.UserName));
                byte[] b2 = new Compress().DeCompressToBytes(b1);
                BinaryFormatter binaryfor = new BinaryFormatter();
                binaryfor.Binder = new SurrogateBinder();
                MemoryStream stream = new MemoryStream(b2);
                DataSetSurrogate surReceive = binaryfor.Deserialize(stream) as DataSetSurrogate;
                return surReceive.ConvertToDataSet();
            }
            catch { }
            return null;
        }
        #endregion

        #region 读取服务器列表
        private void SThreadProcNode()
        {
            this.Invoke(SBindNodeCallBack, new object[] { GetNode() });
        }

        private void SetNode(DataSet Values)
        {
            Local.Node = Values;
            if (Values != null && Values.Tables.Count > 0) Log.WriteLog("游戏列表读取成功！");
        }

        /// <summary>
        /// Same decoding as GetUserGame, but on failure it returns an empty DataSet rather than
        /// null, so Local.Node is never null.
        /// </summary>
        private DataSet GetNode()
        {
            DataSet newDs = new DataSet();
            try
            {
                byte[] b1 = WebSer.GetS_NodeByte();
                byte[] b2 = new Compress().DeCompressToBytes(b1);
                BinaryFormatter binaryfor = new BinaryFormatter();
                binaryfor.Binder = new SurrogateBinder();
                MemoryStream stream = new MemoryStream(b2);
                DataSetSurrogate surReceive = binaryfor.Deserialize(stream) as DataSetSurrogate;
                return surReceive.ConvertToDataSet();
            }
            catch { }
            return newDs;
        }
        #endregion

        #region 软件更新

        private delegate void SetVerCallback(bool Value);
        Thread VerThread = null;
        List<VersionModel> Item = new List<VersionModel>();

        /// <summary>
        /// Runs on VerThread; the update flag reaches SetVersion on the UI thread.
        /// </summary>
        private void SThreadProcVer()
        {
            this.Invoke(SBindVerCallBack, new object[] { Version() });
        }

        /// <summary>
        /// Runs once the update check is done: it unlocks the panel, offers to start Update.exe and
        /// exit, and then starts auto-login if that checkbox is set.
        /// </summary>
        private void SetVersion(bool Value)
        {
            panel_Mid.Enabled = true;
            if (Value)
            {
                Log.WriteLog("发现更新！");
                lab_State.Text = "发现更新！";
                if (MessageBoxShow.MessageYesNo("发现更新,是否马上更新？"))
                {
                    Process.Start(Local.Path + "\\Update.exe");
                    Application.Exit();
                }
            }
            else lab_State.Text = "";

            // Passing null sender and args is fine because but_Login_Click uses neither.
            if (ckb_Login.Checked) but_Login_Click(null, null);
        }

        /// <summary>
        /// Returns true when at least one listed file's local hash differs from the one in the
        /// version list. Any exception, including a bad line or a failed download, gives false.
        /// </summary>
        private bool Version()
        {
            bool IsUpdate = false;

            try
            {
                if (!Directory.Exists(Local.Path + "\\Update"))
                {
                    Directory.CreateDirectory(Local.Path + "\\Update");
                }

                // If the download fails, the open below throws and is caught, so the check reports
                // no update.
                DownloadFile("http://client.accel.example/Update/Version.txt", Local.Path + "\\Update\\Version.txt");

                FileStream myStream = new FileStream(Local.Path + "\\Update\\Version.txt",
                    FileMode.Open, FileAccess.Read);
                using (StreamReader sr = new StreamReader(myStream, Encoding.GetEncoding("GB2312")))
                {
                    string data = sr.ReadLine();
                    while (data != null)
                    {
                        // Each line is "name;size;md5". For example, "bin\a.dll;1024;AB0F…" gets
                        // the download path "Update/bin/a.dll", because backslashes become forward
                        // slashes.
                        string[] s = data.Split(';');
                        VersionModel model = new VersionModel();
                        model.Name = s[0];
                        model.Size = int.Parse(s[1]);
                        model.MD5 = s[2];
                        model.DownUrl = "http://client.accel.example/Update/" +
                            model.Name.Replace("\\", "/");
                        Item.Add(model);
                        data = sr.ReadLine();
                    }
                    sr.Close();
                    myStream.Close();
                }
                File.Delete(Local.Path + "\\Update\\Version.txt");

                // Every differing file is marked Up, but the method only returns whether any file
                // differs.
                foreach (VersionModel item in Item)
                {
                    // A missing local file hashes to "", which never equals a listed hash, so that
                    // file is marked for update.
                    if (GetMD5HashFromFile(Local.Path + "\\" + item.Name) != item.MD5)
                    {
                        item.Up = true;
                        IsUpdate = true;
                    }
                }
            }
            catch
            {
                IsUpdate = false;
            }
            return IsUpdate;
        }

        //获取文件MD5值
        private string GetMD5HashFromFile(string fileName)
        {
            try
            {
                FileStream file = new FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(file);
                file.Close();
                file.Dispose();

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < retVal.Length; i++)
                {
                    sb.Append(retVal[i].ToString("x2"));
                }
                // The bytes are written as lowercase hex and then upper-cased. For example, 0xAB
                // 0x0F becomes "ab0f" and then "AB0F", so the list must use uppercase hashes to
                // match.
                return sb.ToString().ToUpper();
            }
            catch (Exception) { return ""; }
        }

        //软件下载
        public void DownloadFile(string URL, string filename)
        {
            try
            {
                HttpWebRequest Myrq;
                Myrq = (HttpWebRequest)HttpWebRequest.Create(URL);
                using (HttpWebResponse result = (HttpWebResponse)Myrq.GetResponse())//获得远程文件响应
                using (Stream ReceiveStream = result.GetResponseStream())//获得流
                using (Stream stream = new FileStream(filename, FileMode.Create))//创建本地文件写入流
                {
                    long i = 0;
                    // The response is copied to the file in chunks of at most 1024 bytes until
                    // Read returns 0.
                    byte[] bArr = new byte[1024];//定义缓冲数组
                    int size = ReceiveStream.Read(bArr, 0, bArr.Length);//读数据
                    while (size > 0)
                    {
                        i = size + i;
                        Application.DoEvents();
                        stream.Write(bArr, 0, size);//写数据
                        size = ReceiveStream.Read(bArr, 0, bArr.Length);
                        Application.DoEvents();
                    }
                    stream.Close();
                    ReceiveStream.Close();
                }
            }
            catch (Exception)
            {
                // This is reached from VerThread, so the DialogResult change is sent to the UI
                // thread through Invoke.
                if (MessageBoxShow.MessageYesNo("无法读取验证信息！是否关闭？"))
                    this.Invoke(new MethodInvoker(delegate { DialogResult = DialogResult.Cancel; }));
            }
        }

        #endregion 

        #region 注册 找回
        private void lab_Register_Click(object sender, EventArgs e)
        {
            Process.Start("IEXPLORE.EXE", "http://www.accel.example/Member/Register.aspx");
        }

        private void lab_GetPassword_Click(object sender, EventArgs e)
        {
            Process.Start("IEXPLORE.EXE", "http://www.accel.example/Member/GetPassword.aspx");
        }
        #endregion

        /// <summary>
        /// Enter in the password box starts a login exactly as a button click would.
        /// </summary>
        private void txt_Pass_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                but_Login.Focus();
                but_Login_Click(null, null);
            }
        }
    }
}
