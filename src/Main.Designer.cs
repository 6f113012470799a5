namespace QuadeZo
{
    partial class Main
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.panel2 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lab_LocalIP = new System.Windows.Forms.Label();
            this.lab_Node = new System.Windows.Forms.Label();
            this.but_SelectNode = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lab_LinkTime = new System.Windows.Forms.Label();
            this.gB_Model = new System.Windows.Forms.GroupBox();
            this.rbt_ModeSstp = new System.Windows.Forms.RadioButton();
            this.rbt_ModeL2tp = new System.Windows.Forms.RadioButton();
            this.rbt_ModePptp = new System.Windows.Forms.RadioButton();
            this.lab_Mess = new System.Windows.Forms.Label();
            this.but_Link = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pic_VIP = new System.Windows.Forms.PictureBox();
            this.lab_Vip = new System.Windows.Forms.LinkLabel();
            this.lab_Day = new System.Windows.Forms.Label();
            this.lab_Type = new System.Windows.Forms.Label();
            this.lab_UserName = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.menu_Main = new System.Windows.Forms.MenuStrip();
            this.TS_Main = new System.Windows.Forms.ToolStripMenuItem();
            this.TS_Set = new System.Windows.Forms.ToolStripMenuItem();
            this.TS_My369 = new System.Windows.Forms.ToolStripMenuItem();
            this.TS_TopUp = new System.Windows.Forms.ToolStripMenuItem();
            this.TS_Guestbook = new System.Windows.Forms.ToolStripMenuItem();
            this.TS_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lab_QQ = new System.Windows.Forms.Label();
            this.pic_QQ = new System.Windows.Forms.PictureBox();
            this.label8 = new System.Windows.Forms.Label();
            this.pic_Tel = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.T_State = new System.Windows.Forms.Timer(this.components);
            this.MenuCon_Main = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuCon_Link = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuCon_ZiZhu = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuCon_Set = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuCon_line2 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuCon_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.NFI_Win = new System.Windows.Forms.NotifyIcon(this.components);
            this.tT_Main = new System.Windows.Forms.ToolTip(this.components);
            this.T_DisConnLink = new System.Windows.Forms.Timer(this.components);
            this.T_LinkTime = new System.Windows.Forms.Timer(this.components);
            this.but_ShiftGame = new System.Windows.Forms.Button();
            this.panel_But = new System.Windows.Forms.Panel();
            this.but_Refresh = new System.Windows.Forms.Button();
            this.MyGame = new QuadeZo.Controls.List.MyListBox();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gB_Model.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_VIP)).BeginInit();
            this.menu_Main.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_QQ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Tel)).BeginInit();
            this.MenuCon_Main.SuspendLayout();
            this.panel_But.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Controls.Add(this.gB_Model);
            this.panel2.Controls.Add(this.lab_Mess);
            this.panel2.Controls.Add(this.but_Link);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 299);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(309, 212);
            this.panel2.TabIndex = 11;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(274, 149);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(32, 19);
            this.button1.TabIndex = 14;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lab_LocalIP);
            this.groupBox1.Controls.Add(this.lab_Node);
            this.groupBox1.Controls.Add(this.but_SelectNode);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lab_LinkTime);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox1.Location = new System.Drawing.Point(0, 48);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(309, 92);
            this.groupBox1.TabIndex = 27;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "服务器信息";
            // 
            // lab_LocalIP
            // 
            this.lab_LocalIP.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lab_LocalIP.Location = new System.Drawing.Point(86, 21);
            this.lab_LocalIP.Name = "lab_LocalIP";
            this.lab_LocalIP.Size = new System.Drawing.Size(217, 15);
            this.lab_LocalIP.TabIndex = 28;
            this.lab_LocalIP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab_Node
            // 
            this.lab_Node.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lab_Node.Location = new System.Drawing.Point(87, 45);
            this.lab_Node.Name = "lab_Node";
            this.lab_Node.Size = new System.Drawing.Size(165, 15);
            this.lab_Node.TabIndex = 27;
            this.lab_Node.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // but_SelectNode
            // 
            this.but_SelectNode.BackColor = System.Drawing.Color.Transparent;
            this.but_SelectNode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.but_SelectNode.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.but_SelectNode.ForeColor = System.Drawing.Color.Black;
            this.but_SelectNode.Location = new System.Drawing.Point(258, 41);
            this.but_SelectNode.Name = "but_SelectNode";
            this.but_SelectNode.Size = new System.Drawing.Size(39, 19);
            this.but_SelectNode.TabIndex = 23;
            this.but_SelectNode.Text = "选择";
            this.but_SelectNode.UseVisualStyleBackColor = false;
            this.but_SelectNode.Click += new System.EventHandler(this.but_SelectNode_Click);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label21.Location = new System.Drawing.Point(30, 71);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(59, 12);
            this.label21.TabIndex = 17;
            this.label21.Text = "连接时间:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 12);
            this.label1.TabIndex = 25;
            this.label1.Text = "您所在的网络:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(18, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 12);
            this.label2.TabIndex = 26;
            this.label2.Text = "加速服务器:";
            // 
            // lab_LinkTime
            // 
            this.lab_LinkTime.AutoSize = true;
            this.lab_LinkTime.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lab_LinkTime.Location = new System.Drawing.Point(89, 71);
            this.lab_LinkTime.Name = "lab_LinkTime";
            this.lab_LinkTime.Size = new System.Drawing.Size(53, 12);
            this.lab_LinkTime.TabIndex = 20;
            this.lab_LinkTime.Text = "00:00:00";
            // 
            // gB_Model
            // 
            this.gB_Model.Controls.Add(this.rbt_ModeSstp);
            this.gB_Model.Controls.Add(this.rbt_ModeL2tp);
            this.gB_Model.Controls.Add(this.rbt_ModePptp);
            this.gB_Model.Dock = System.Windows.Forms.DockStyle.Top;
            this.gB_Model.Location = new System.Drawing.Point(0, 0);
            this.gB_Model.Name = "gB_Model";
            this.gB_Model.Size = new System.Drawing.Size(309, 48);
            this.gB_Model.TabIndex = 0;
            this.gB_Model.TabStop = false;
            this.gB_Model.Text = "加速模式";
            // 
            // rbt_ModeSstp
            // 
            this.rbt_ModeSstp.AutoSize = true;
            this.rbt_ModeSstp.Location = new System.Drawing.Point(200, 23);
            this.rbt_ModeSstp.Name = "rbt_ModeSstp";
            this.rbt_ModeSstp.Size = new System.Drawing.Size(59, 16);
            this.rbt_ModeSstp.TabIndex = 2;
            this.rbt_ModeSstp.Tag = "3";
            this.rbt_ModeSstp.Text = "模式三";
            this.tT_Main.SetToolTip(this.rbt_ModeSstp, "穿透任意防火墙，只能用在vista sp1以上系统");
            this.rbt_ModeSstp.UseVisualStyleBackColor = true;
            this.rbt_ModeSstp.CheckedChanged += new System.EventHandler(this.rbt_ModeSstp_CheckedChanged);
            // 
            // rbt_ModeL2tp
            // 
            this.rbt_ModeL2tp.AutoSize = true;
            this.rbt_ModeL2tp.Location = new System.Drawing.Point(125, 23);
            this.rbt_ModeL2tp.Name = "rbt_ModeL2tp";
            this.rbt_ModeL2tp.Size = new System.Drawing.Size(59, 16);
            this.rbt_ModeL2tp.TabIndex = 1;
            this.rbt_ModeL2tp.Tag = "2";
            this.rbt_ModeL2tp.Text = "模式二";
            this.tT_Main.SetToolTip(this.rbt_ModeL2tp, "可以穿透防火墙，但是第一次运行需要重启");
            this.rbt_ModeL2tp.UseVisualStyleBackColor = true;
            this.rbt_ModeL2tp.CheckedChanged += new System.EventHandler(this.rbt_ModeL2tp_CheckedChanged);
            // 
            // rbt_ModePptp
            // 
            this.rbt_ModePptp.AutoSize = true;
            this.rbt_ModePptp.Location = new System.Drawing.Point(50, 23);
            this.rbt_ModePptp.Name = "rbt_ModePptp";
            this.rbt_ModePptp.Size = new System.Drawing.Size(59, 16);
            this.rbt_ModePptp.TabIndex = 0;
            this.rbt_ModePptp.Tag = "1";
            this.rbt_ModePptp.Text = "模式一";
            this.tT_Main.SetToolTip(this.rbt_ModePptp, "连接速度快，但是有可能穿透不了防火墙");
            this.rbt_ModePptp.UseVisualStyleBackColor = true;
            this.rbt_ModePptp.CheckedChanged += new System.EventHandler(this.rbt_ModePptp_CheckedChanged);
            // 
            // lab_Mess
            // 
            this.lab_Mess.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lab_Mess.Location = new System.Drawing.Point(0, 192);
            this.lab_Mess.Name = "lab_Mess";
            this.lab_Mess.Size = new System.Drawing.Size(309, 20);
            this.lab_Mess.TabIndex = 7;
            this.lab_Mess.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // but_Link
            // 
            this.but_Link.BackColor = System.Drawing.Color.Transparent;
            this.but_Link.Cursor = System.Windows.Forms.Cursors.Hand;
            this.but_Link.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.but_Link.ForeColor = System.Drawing.Color.Black;
            this.but_Link.Location = new System.Drawing.Point(47, 149);
            this.but_Link.Name = "but_Link";
            this.but_Link.Size = new System.Drawing.Size(214, 35);
            this.but_Link.TabIndex = 6;
            this.but_Link.Text = "开始加速";
            this.tT_Main.SetToolTip(this.but_Link, "开始加速");
            this.but_Link.UseVisualStyleBackColor = false;
            this.but_Link.Click += new System.EventHandler(this.but_Link_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pic_VIP);
            this.groupBox2.Controls.Add(this.lab_Vip);
            this.groupBox2.Controls.Add(this.lab_Day);
            this.groupBox2.Controls.Add(this.lab_Type);
            this.groupBox2.Controls.Add(this.lab_UserName);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox2.Location = new System.Drawing.Point(0, 24);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(309, 76);
            this.groupBox2.TabIndex = 100;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "用户信息";
            // 
            // pic_VIP
            // 
            this.pic_VIP.Image = global::QuadeZo.Properties.Resources.VIP;
            this.pic_VIP.Location = new System.Drawing.Point(273, 43);
            this.pic_VIP.Name = "pic_VIP";
            this.pic_VIP.Size = new System.Drawing.Size(24, 24);
            this.pic_VIP.TabIndex = 8;
            this.pic_VIP.TabStop = false;
            // 
            // lab_Vip
            // 
            this.lab_Vip.Cursor = System.Windows.Forms.Cursors.AppStarting;
            this.lab_Vip.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lab_Vip.LinkColor = System.Drawing.Color.Red;
            this.lab_Vip.LinkVisited = true;
            this.lab_Vip.Location = new System.Drawing.Point(217, 50);
            this.lab_Vip.Name = "lab_Vip";
            this.lab_Vip.Size = new System.Drawing.Size(85, 12);
            this.lab_Vip.TabIndex = 120;
            this.lab_Vip.TabStop = true;
            this.lab_Vip.Text = "充值为VIP";
            this.lab_Vip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lab_Vip.VisitedLinkColor = System.Drawing.Color.Red;
            this.lab_Vip.Click += new System.EventHandler(this.TS_TopUp_Click);
            // 
            // lab_Day
            // 
            this.lab_Day.AutoSize = true;
            this.lab_Day.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lab_Day.Location = new System.Drawing.Point(272, 24);
            this.lab_Day.Name = "lab_Day";
            this.lab_Day.Size = new System.Drawing.Size(29, 12);
            this.lab_Day.TabIndex = 6;
            this.lab_Day.Text = "9999";
            this.lab_Day.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lab_Type
            // 
            this.lab_Type.AutoSize = true;
            this.lab_Type.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lab_Type.ForeColor = System.Drawing.Color.Red;
            this.lab_Type.Location = new System.Drawing.Point(64, 50);
            this.lab_Type.Name = "lab_Type";
            this.lab_Type.Size = new System.Drawing.Size(29, 12);
            this.lab_Type.TabIndex = 5;
            this.lab_Type.Text = "不限";
            // 
            // lab_UserName
            // 
            this.lab_UserName.AutoSize = true;
            this.lab_UserName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lab_UserName.Location = new System.Drawing.Point(64, 24);
            this.lab_UserName.Name = "lab_UserName";
            this.lab_UserName.Size = new System.Drawing.Size(125, 12);
            this.lab_UserName.TabIndex = 4;
            this.lab_UserName.Text = "user@mail.example";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(217, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 12);
            this.label6.TabIndex = 2;
            this.label6.Text = "剩余天数:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(7, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 1;
            this.label5.Text = "用户类型:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(7, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "您的账号:";
            // 
            // menu_Main
            // 
            this.menu_Main.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(225)))), ((int)(((byte)(250)))));
            this.menu_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TS_Main,
            this.TS_Set,
            this.TS_My369,
            this.TS_TopUp,
            this.TS_Guestbook,
            this.TS_Help});
            this.menu_Main.Location = new System.Drawing.Point(0, 0);
            this.menu_Main.Name = "menu_Main";
            this.menu_Main.Size = new System.Drawing.Size(309, 24);
            this.menu_Main.TabIndex = 8;
            this.menu_Main.Text = "menuStrip1";
            // 
            // TS_Main
            // 
            this.TS_Main.Name = "TS_Main";
            this.TS_Main.Padding = new System.Windows.Forms.Padding(0);
            this.TS_Main.Size = new System.Drawing.Size(35, 20);
            this.TS_Main.Text = "主页";
            this.TS_Main.Click += new System.EventHandler(this.TS_Main_Click);
            // 
            // TS_Set
            // 
            this.TS_Set.Name = "TS_Set";
            this.TS_Set.Padding = new System.Windows.Forms.Padding(0);
            this.TS_Set.Size = new System.Drawing.Size(35, 20);
            this.TS_Set.Text = "设置";
            this.TS_Set.Click += new System.EventHandler(this.TS_Set_Click);
            // 
            // TS_My369
            // 
            this.TS_My369.Name = "TS_My369";
            this.TS_My369.Padding = new System.Windows.Forms.Padding(0);
            this.TS_My369.Size = new System.Drawing.Size(53, 20);
            this.TS_My369.Text = "我的369";
            this.TS_My369.Click += new System.EventHandler(this.TS_My369_Click);
            // 
            // TS_TopUp
            // 
            this.TS_TopUp.Name = "TS_TopUp";
            this.TS_TopUp.Padding = new System.Windows.Forms.Padding(0);
            this.TS_TopUp.Size = new System.Drawing.Size(35, 20);
            this.TS_TopUp.Text = "充值";
            this.TS_TopUp.Click += new System.EventHandler(this.TS_TopUp_Click);
            // 
            // TS_Guestbook
            // 
            this.TS_Guestbook.Name = "TS_Guestbook";
            this.TS_Guestbook.Padding = new System.Windows.Forms.Padding(0);
            this.TS_Guestbook.Size = new System.Drawing.Size(35, 20);
            this.TS_Guestbook.Text = "留言";
            this.TS_Guestbook.Click += new System.EventHandler(this.TS_Guestbook_Click);
            // 
            // TS_Help
            // 
            this.TS_Help.Name = "TS_Help";
            this.TS_Help.Padding = new System.Windows.Forms.Padding(0);
            this.TS_Help.Size = new System.Drawing.Size(35, 20);
            this.TS_Help.Text = "帮助";
            this.TS_Help.Click += new System.EventHandler(this.TS_Help_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(225)))), ((int)(((byte)(250)))));
            this.panel1.Controls.Add(this.lab_QQ);
            this.panel1.Controls.Add(this.pic_QQ);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.pic_Tel);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 511);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(309, 24);
            this.panel1.TabIndex = 12;
            // 
            // lab_QQ
            // 
            this.lab_QQ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lab_QQ.Dock = System.Windows.Forms.DockStyle.Left;
            this.lab_QQ.Location = new System.Drawing.Point(221, 0);
            this.lab_QQ.Name = "lab_QQ";
            this.lab_QQ.Size = new System.Drawing.Size(59, 24);
            this.lab_QQ.TabIndex = 10;
            this.lab_QQ.Text = "10000000";
            this.lab_QQ.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lab_QQ.Click += new System.EventHandler(this.pic_QQ_Click);
            // 
            // pic_QQ
            // 
            this.pic_QQ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_QQ.Dock = System.Windows.Forms.DockStyle.Left;
            this.pic_QQ.Image = ((System.Drawing.Image)(resources.GetObject("pic_QQ.Image")));
            this.pic_QQ.Location = new System.Drawing.Point(197, 0);
            this.pic_QQ.Name = "pic_QQ";
            this.pic_QQ.Size = new System.Drawing.Size(24, 24);
            this.pic_QQ.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pic_QQ.TabIndex = 9;
            this.pic_QQ.TabStop = false;
            this.pic_QQ.Click += new System.EventHandler(this.pic_QQ_Click);
            // 
            // label8
            // 
            this.label8.Dock = System.Windows.Forms.DockStyle.Left;
            this.label8.Location = new System.Drawing.Point(96, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(101, 24);
            this.label8.TabIndex = 12;
            this.label8.Text = "4000000000  客服";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pic_Tel
            // 
            this.pic_Tel.Cursor = System.Windows.Forms.Cursors.Default;
            this.pic_Tel.Dock = System.Windows.Forms.DockStyle.Left;
            this.pic_Tel.Image = global::QuadeZo.Properties.Resources.tel;
            this.pic_Tel.Location = new System.Drawing.Point(72, 0);
            this.pic_Tel.Name = "pic_Tel";
            this.pic_Tel.Size = new System.Drawing.Size(24, 24);
            this.pic_Tel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pic_Tel.TabIndex = 11;
            this.pic_Tel.TabStop = false;
            // 
            // label7
            // 
            this.label7.Dock = System.Windows.Forms.DockStyle.Left;
            this.label7.Location = new System.Drawing.Point(0, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(72, 24);
            this.label7.TabIndex = 0;
            this.label7.Text = "VIP服务专线";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // T_State
            // 
            this.T_State.Enabled = true;
            this.T_State.Interval = 1000;
            this.T_State.Tick += new System.EventHandler(this.T_State_Tick);
            // 
            // MenuCon_Main
            // 
            this.MenuCon_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuCon_Link,
            this.MenuCon_ZiZhu,
            this.MenuCon_Set,
            this.MenuCon_line2,
            this.MenuCon_Exit});
            this.MenuCon_Main.Name = "MenuCon_Main";
            this.MenuCon_Main.Size = new System.Drawing.Size(123, 98);
            // 
            // MenuCon_Link
            // 
            this.MenuCon_Link.Name = "MenuCon_Link";
            this.MenuCon_Link.Size = new System.Drawing.Size(122, 22);
            this.MenuCon_Link.Text = "开始加速";
            this.MenuCon_Link.Click += new System.EventHandler(this.but_Link_Click);
            // 
            // MenuCon_ZiZhu
            // 
            this.MenuCon_ZiZhu.Name = "MenuCon_ZiZhu";
            this.MenuCon_ZiZhu.Size = new System.Drawing.Size(122, 22);
            this.MenuCon_ZiZhu.Text = "我的369";
            this.MenuCon_ZiZhu.Click += new System.EventHandler(this.TS_My369_Click);
            // 
            // MenuCon_Set
            // 
            this.MenuCon_Set.Name = "MenuCon_Set";
            this.MenuCon_Set.Size = new System.Drawing.Size(122, 22);
            this.MenuCon_Set.Text = "设置";
            this.MenuCon_Set.Click += new System.EventHandler(this.TS_Set_Click);
            // 
            // MenuCon_line2
            // 
            this.MenuCon_line2.Name = "MenuCon_line2";
            this.MenuCon_line2.Size = new System.Drawing.Size(119, 6);
            // 
            // MenuCon_Exit
            // 
            this.MenuCon_Exit.Name = "MenuCon_Exit";
            this.MenuCon_Exit.Size = new System.Drawing.Size(122, 22);
            this.MenuCon_Exit.Text = "退出";
            this.MenuCon_Exit.Click += new System.EventHandler(this.MenuCon_Exit_Click);
            // 
            // NFI_Win
            // 
            this.NFI_Win.ContextMenuStrip = this.MenuCon_Main;
            this.NFI_Win.Text = "lanvefen";
            this.NFI_Win.Visible = true;
            this.NFI_Win.BalloonTipClicked += new System.EventHandler(this.NFI_Win_BalloonTipClicked);
            this.NFI_Win.MouseClick += new System.Windows.Forms.MouseEventHandler(this.NFI_Win_MouseClick);
            // 
            // T_DisConnLink
            // 
            this.T_DisConnLink.Interval = 1000;
            this.T_DisConnLink.Tick += new System.EventHandler(this.T_DisConnLink_Tick);
            // 
            // T_LinkTime
            // 
            this.T_LinkTime.Interval = 1000;
            this.T_LinkTime.Tick += new System.EventHandler(this.T_LinkTime_Tick);
            // 
            // but_ShiftGame
            // 
            this.but_ShiftGame.Dock = System.Windows.Forms.DockStyle.Left;
            this.but_ShiftGame.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.but_ShiftGame.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.but_ShiftGame.Location = new System.Drawing.Point(0, 0);
            this.but_ShiftGame.Name = "but_ShiftGame";
            this.but_ShiftGame.Size = new System.Drawing.Size(187, 24);
            this.but_ShiftGame.TabIndex = 101;
            this.but_ShiftGame.Text = "切换到国际版加速(VIP专用)";
            this.but_ShiftGame.UseVisualStyleBackColor = true;
            this.but_ShiftGame.Click += new System.EventHandler(this.but_ShiftGame_Click);
            // 
            // panel_But
            // 
            this.panel_But.Controls.Add(this.but_Refresh);
            this.panel_But.Controls.Add(this.but_ShiftGame);
            this.panel_But.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_But.Location = new System.Drawing.Point(0, 100);
            this.panel_But.Name = "panel_But";
            this.panel_But.Size = new System.Drawing.Size(309, 24);
            this.panel_But.TabIndex = 102;
            // 
            // but_Refresh
            // 
            this.but_Refresh.Dock = System.Windows.Forms.DockStyle.Right;
            this.but_Refresh.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.but_Refresh.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.but_Refresh.Location = new System.Drawing.Point(228, 0);
            this.but_Refresh.Name = "but_Refresh";
            this.but_Refresh.Size = new System.Drawing.Size(81, 24);
            this.but_Refresh.TabIndex = 102;
            this.but_Refresh.Text = "刷新369";
            this.but_Refresh.UseVisualStyleBackColor = true;
            this.but_Refresh.Click += new System.EventHandler(this.but_Refresh_Click);
            // 
            // MyGame
            // 
            this.MyGame.AutoScroll = true;
            this.MyGame.BackColor = System.Drawing.Color.Transparent;
            this.MyGame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MyGame.Location = new System.Drawing.Point(0, 124);
            this.MyGame.Name = "MyGame";
            this.MyGame.SelectIndex = 0;
            this.MyGame.SelectItem = null;
            this.MyGame.ShowMess = null;
            this.MyGame.Size = new System.Drawing.Size(309, 175);
            this.MyGame.TabIndex = 20;
            this.MyGame.Add_Click += new QuadeZo.Controls.List.MyListBox.AddClick(this.MyGame_Add_Click);
            this.MyGame.Delete_Click += new QuadeZo.Controls.List.MyListBox.DeleteClick(this.MyGame_Delete_Click);
            this.MyGame.Area_Click += new QuadeZo.Controls.List.MyListBox.AreaClick(this.MyGame_Area_Click);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(244)))), ((int)(((byte)(254)))));
            this.ClientSize = new System.Drawing.Size(309, 535);
            this.Controls.Add(this.MyGame);
            this.Controls.Add(this.panel_But);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.menu_Main);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 530);
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " lanvefen";
            this.Load += new System.EventHandler(this.Main_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Main_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.Resize += new System.EventHandler(this.Main_Resize);
            this.panel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gB_Model.ResumeLayout(false);
            this.gB_Model.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_VIP)).EndInit();
            this.menu_Main.ResumeLayout(false);
            this.menu_Main.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_QQ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Tel)).EndInit();
            this.MenuCon_Main.ResumeLayout(false);
            this.panel_But.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button but_Link;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lab_Day;
        private System.Windows.Forms.Label lab_Type;
        private System.Windows.Forms.Label lab_UserName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.MenuStrip menu_Main;
        private System.Windows.Forms.ToolStripMenuItem TS_Main;
        private System.Windows.Forms.ToolStripMenuItem TS_Set;
        private System.Windows.Forms.ToolStripMenuItem TS_My369;
        private System.Windows.Forms.ToolStripMenuItem TS_TopUp;
        private System.Windows.Forms.ToolStripMenuItem TS_Guestbook;
        private System.Windows.Forms.ToolStripMenuItem TS_Help;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lab_Mess;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Timer T_State;
        private System.Windows.Forms.Label lab_LinkTime;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ContextMenuStrip MenuCon_Main;
        private System.Windows.Forms.ToolStripMenuItem MenuCon_Link;
        private System.Windows.Forms.ToolStripMenuItem MenuCon_ZiZhu;
        private System.Windows.Forms.ToolStripMenuItem MenuCon_Set;
        private System.Windows.Forms.ToolStripSeparator MenuCon_line2;
        private System.Windows.Forms.ToolStripMenuItem MenuCon_Exit;
        private System.Windows.Forms.Button but_SelectNode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lab_LocalIP;
        private System.Windows.Forms.Label lab_Node;
        private System.Windows.Forms.GroupBox gB_Model;
        private System.Windows.Forms.RadioButton rbt_ModePptp;
        private System.Windows.Forms.RadioButton rbt_ModeL2tp;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.PictureBox pic_VIP;
        private System.Windows.Forms.PictureBox pic_QQ;
        private System.Windows.Forms.RadioButton rbt_ModeSstp;
        private System.Windows.Forms.Label lab_QQ;
        private System.Windows.Forms.NotifyIcon NFI_Win;
        private Controls.List.MyListBox MyGame;  
        private System.Windows.Forms.ToolTip tT_Main;        
        private System.Windows.Forms.Timer T_DisConnLink;
        private System.Windows.Forms.Timer T_LinkTime;
        private System.Windows.Forms.PictureBox pic_Tel;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.LinkLabel lab_Vip;
        private System.Windows.Forms.Button but_ShiftGame;
        private System.Windows.Forms.Panel panel_But;
        private System.Windows.Forms.Button but_Refresh;
    }
}
