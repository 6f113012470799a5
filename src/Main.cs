/*
 * Runs the main window of the accelerator: it shows the account state, lets the user pick a tunnel
 * mode and a node, dials the VPN entry through the RAS wrappers and, once connected, adds a route
 * for every game server in the list. Dial progress arrives on a RAS callback thread in RasDialFunc
 * and is marshalled to SSetText, whose match on the exact success text starts a background thread
 * that runs GetRoute. Free users (Type "1") are limited by two one-second timers: T_DisConnLink
 * counts DisConnLink down and forces a hang-up, then T_LinkTime counts LinkTime down while
 * but_Link_Click refuses to reconnect. Closing and the tray icon hide the window instead of
 * exiting unless setting "7" says otherwise, and every exit path hangs up and deletes the entry.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Web;
using System.Web.Services;
using System.Text.RegularExpressions;
using System.Net.NetworkInformation;
using System.Runtime.Serialization.Formatters.Binary;
using QuadeZo.Function;
using QuadeZo.SServer;
using QuadeZo.Static;
using QuadeZo.Model;
using System.Security.Principal;
using QuadeZo.Controls.List;
using CompressDataSet;

namespace QuadeZo
{
    public partial class Main : Form
    {
        /// <summary>
        /// 多线程委托更新委托
        /// </summary>
        /// <param name="values"></param>
        delegate void SSetTextCallback(string v);
        /// <summary>
        /// Target of the Invoke in RasDialFunc; it is assigned in Main_Load, so dial progress can
        /// only be shown after the form has loaded.
        /// </summary>
        private SSetTextCallback SsetTextCallBack;
        /// <summary>
        /// Holds the dial callback and the connection handle hRasConn that the hang-up in
        /// but_Link_Click and Main_FormClosing use; one instance lives as long as the form.
        /// </summary>
        private RASAPI CreateR = new RASAPI();
        /// <summary>
        /// Phonebook entry name used to create the VPN entry and to delete it again, so every call
        /// must use the same value.
        /// </summary>
        private string ConnName = "369VPN";

        /// <summary>
        /// Node chosen by hand or by AutoNode; it is set to null whenever the mode or Ver changes,
        /// and but_Link_Click refuses to dial while it is null or has an empty IP.
        /// </summary>
        private NodeModel NodeItem = new NodeModel();
        private GServerModel GameItem = new GServerModel(); 
        /// <summary>
        /// 免费用户断开连接倒计时
        /// </summary>
        private int DisConnLink = 0;
        /// <summary>
        /// 免费用户重新连接倒计时
        /// </summary>
        private int LinkTime = 0;
        /// <summary>
        /// En encrypts account data sent to the server and decrypts the stored settings read
        /// through Ini.
        /// </summary>
        private Encrype En = new Encrype();
        private INIFile Ini = new INIFile();
        
        public Main()
        {
            // Must run first, because it creates NFI_Win, whose icon is set from the form icon
            // next.
            InitializeComponent();
            this.Icon = global::QuadeZo.Properties.Resources.logo48;
            NFI_Win.Icon = this.Icon;

        }
       
        /// <summary>
        /// 退出程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuCon_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 界面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Main_Load(object sender, EventArgs e)
        {          
            Log.WriteLog("登陆主窗体！");
            if (Local.Node == null) Log.WriteLog("未下载到节点列表，请手动选择节点！");           
            this.Text += Const.Version;
            SsetTextCallBack = new SSetTextCallback(SSetText);
            lab_UserName.Text = Local.User.UserName;
            lab_Type.Text = Local.User.TypeName;
            // Type "1" shows a permanent term instead of a day count; other types parse Day, so a
            // non-numeric Day throws here, and a negative count is shown as 0.
            if (Local.User.Type == "1")
            {
                lab_Day.Text = "永久";
            }
            else
            {
                int day=int.Parse(Local.User.Day);
                if (day >= 0) lab_Day.Text = Local.User.Day;
                else lab_Day.Text = "0";
            }
            // Only Type "3" shows the VIP picture; the link text changes but it opens the top-up
            // page in both cases.
            if (Local.User.Type == "3")
            {
                pic_VIP.Visible = true;
                pic_VIP.Image = QuadeZo.Properties.Resources.VIP;
                lab_Vip.Text = "VIP状态";
            }
            else
            {
                pic_VIP.Visible = false;
                pic_VIP.Image = QuadeZo.Properties.Resources.NOVIP;
                lab_Vip.Text = "充值为VIP用户";
            }
            lab_LocalIP.Text = Local.SerIP.Name;
            SetGame(Local.MyGameDs);
            // A major version of 6 or higher enables mode three; checking a radio raises its
            // CheckedChanged, which starts the automatic node search, so this block is what
            // selects the first node on load.
            if (System.Environment.OSVersion.Version.Major >= 6)
            {
                rbt_ModeSstp.Enabled = true;
                rbt_ModeSstp.Checked = true;
            }
            else
            {
                rbt_ModeSstp.Enabled = false;
                rbt_ModePptp.Checked = true;
            }
        }
        /// <summary>
        /// 拨号委托函数
        /// </summary>
        /// <param name="unMsg"></param>
        /// <param name="rasconnstate"></param>
        /// <param name="dwError"></param>
        private void RasDialFunc(uint unMsg, int rasconnstate, int dwError)
        {
            string retstr = "";
            // Maps the RAS state to the status text; RASCS_Connected must keep the exact text that
            // SSetText tests for.
            switch (rasconnstate)
            {
                case (int)RASAPI.RasConnState.RASCS_OpenPort:
                    retstr = "正在连接服务器...";
                    break;

                case (int)RASAPI.RasConnState.RASCS_Authenticate:
                    retstr = "正在连接服务器!";
                    break;

                case (int)RASAPI.RasConnState.RASCS_AuthAck:
                    retstr = "正在验证服务器口令!";
                    break;

                case (int)RASAPI.RasConnState.RASCS_Authenticated:
                    retstr = "验证成功!";
                    break;

                case (int)RASAPI.RasConnState.RASCS_Connected:
                    retstr = "服务器连接成功!";
                    break;

                case (int)RASAPI.RasConnState.RASCS_Disconnected:
                    retstr = "服务器连接失败!";
                    break;
                default:
                    retstr = "服务器正在连接!";
                    break;
            }
            // A non-zero error code replaces the state text with the RAS error text, and only
            // errors are written to the log.
            if (dwError != 0)
            {
                RASAPI ras = new RASAPI();
                retstr = ras.Error(dwError);
                Log.WriteLog(retstr);
            }
            // Invoke is synchronous, so the RAS callback thread waits until the label has been
            // updated.
            this.Invoke(SsetTextCallBack, new object[] { retstr });
        }
       
        /// <summary>
        /// 线程委托修改界面
        /// </summary>
        /// <param name="values"></param>
        
        private void SSetText(string Values)
        {
            lab_Mess.Text = Values;
            // The success test compares the exact text set for RASCS_Connected in RasDialFunc, so
            // changing either string stops routes from being added.
            if (Values == "服务器连接成功!")
            {
                // The delegate field is set before the thread starts, because SThreadProcSetRoute
                // invokes whatever the field holds.
                SetRouteThread = new Thread(new ThreadStart(SThreadProcSetRoute));
                SetRouteCallBack = new SSetRouteCallback(SetRoute);
                SetRouteThread.IsBackground = true;
                SetRouteThread.Start();
                WindowState = FormWindowState.Minimized;

            }
        }

        private delegate void SSetRouteCallback(bool Value);
        private SSetRouteCallback SetRouteCallBack;
        private Thread SetRouteThread = null;
        /// <summary>
        /// 多线程建立路由序列
        /// </summary>
        private void SThreadProcSetRoute()
        {
            // GetRoute runs on this background thread; only its result is marshalled back to the
            // UI thread.
            this.Invoke(SetRouteCallBack, new object[] { GetRoute() });
        }
        /// <summary>
        /// 路由建立完成
        /// </summary>
        /// <param name="V"></param>
        private void SetRoute(bool V)
        {
        }
        /// <summary>
        /// 获取拨号连接分配到的IP
        /// </summary>
        /// <returns></returns>
        private string SelectIP()
        {
            // Enumerates into a single RASCONN, so only the first active connection's address is
            // read.
            RASAPI.RASCONN conn = new RASAPI.RASCONN();
            conn.dwSize = Marshal.SizeOf(conn);
            int size = 0;
            int count = 0;
            int result = 0;
            size = Marshal.SizeOf(conn);
            result = RASAPI.RasEnumConnections(ref conn, ref size, ref count);
            if (result != 0) return "0.0.0.0";
            RASAPI.RASPPPIP projection = new RASAPI.RASPPPIP();
            // The structure size and the size argument are both set to 72 so the projection call
            // accepts the buffer.
            projection.dwSize = 72;
            size = 72;
            result = RASAPI.RasGetProjectionInfo(conn.hRasConn, RASAPI.RASPROJECTION.RASP_PppIp, ref projection, ref size);
            if (result == 0) return projection.szIpAddress;
            else return "0.0.0.0";
        }
        /// <summary>
        /// 是否为IPv4格式
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static bool IsIPv4(string value)
        {
            return value != null && Regex.IsMatch(value, @"^\d{1,3}(\.\d{1,3}){3}$");
        }
        private bool GetRoute()
        {
            Log.WriteLog("服务器连接成功，建立加速通道！");
            string Mess="加速通道连接成功！\n服务器：" + NodeItem.Name + "\n";
            // Day is parsed before the switch, so a non-numeric Day throws even for free users.
            int myday = int.Parse(Local.User.Day);
            // The five-day threshold here matches NFI_Win_BalloonTipClicked, which opens the
            // top-up page when a user whose text invites clicking does click the balloon.
            switch (Local.User.Type)
            {
                case "1":
                    Mess += "您是：免费用户，您的加速将会每20分钟断开一次，断开5分钟之后才能重新连接。您可以单击此气泡进行充值加入标准或VIP用户，不再受时间断开限制！";
                    break;
                case "2":
                    if (myday <= 5) Mess += "您是：标准用户，剩余天数为" + Local.User.Day + "天，为避免到期给您造成不便请提前充值，您可以同时开的游戏个数为3个，您可以单击此气泡进行充值加入VIP用户，不再受任何限制。";
                    else Mess += "您是：标准用户，剩余天数为" + Local.User.Day + "天，您可以同时开的游戏个数为3个，您可以充值加入VIP用户，不再受游戏个数限制。";
                    break;
                case "3":
                    if (myday <= 5) Mess += "您是：尊贵的vip用户，您的剩余天数为" + Local.User.Day + "天，为避免到期给您造成不便请提前充值，您可以单击此气泡进行充值，使用过程中您有任何疑问欢迎拨打贵宾专线4000000000。";
                    else Mess += "您是：尊贵的vip用户，您的剩余天数为" + Local.User.Day + "天，使用过程中您有任何疑问欢迎拨打贵宾专线4000000000。";
                    break;
            }
            // The balloon and the minimize touch the UI, so they are marshalled because GetRoute
            // runs on a background thread.
            this.Invoke(new MethodInvoker(delegate
            {
                NFI_Win.ShowBalloonTip(2000, "lanvefen", Mess, ToolTipIcon.Info);
                WindowState = FormWindowState.Minimized;
            }));
            Local.MyIp = SelectIP();
            DOSCMD cmd = new DOSCMD();
            foreach (MyListBoxInfo item in MyGame.Item)
            {
                foreach (AreaModel Area in item.Area)
                {
                    foreach (GServerModel Server in Area.ServerModel)
                    {
                        if (Server.IP == "" || Server.Mask == "") continue;
                        if (!IsIPv4(Server.IP) || !IsIPv4(Server.Mask) || !IsIPv4(Local.MyIp) || Local.MyIp == "0.0.0.0") continue;
                        cmd.Cmd("route add " + Server.IP + " mask " + Server.Mask + " " + Local.MyIp);
                    }
                }
            }            
            // Always returns true; SetRoute receives it on the UI thread.
            return true;
        }
         /// <summary>
        /// 开始加速
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void but_Link_Click(object sender, EventArgs e)
        {
            // Precondition for both branches: a node with an address must be selected.
            if (NodeItem==null || NodeItem.IP == "")
            {
                MessageBoxShow.Message("请选择加速服务器！");
                return;
            }
            // The button text is the connection state: "开始加速" means idle and "结束加速" connected, and
            // the tray menu item is kept in step with it.
            if (but_Link.Text == "开始加速")
            {
                if (Local.User.Type == "1")
                {
                    // A positive LinkTime is the free user's cooldown in seconds. From 60 up it is
                    // shown as whole minutes plus one: 300 gives 300/60 = 5, then 6 minutes; 90
                    // gives 2 minutes; 45 is shown as 45 seconds.
                    if (LinkTime > 0)
                    {                                               
                        if (LinkTime >= 60)
                        {
                            int t = LinkTime / 60;
                            t++;
                            MessageBoxShow.Message(t.ToString() + "分钟之后重新连接");
                        }
                        else  MessageBoxShow.Message(LinkTime.ToString() + "秒之后重新连接");
                        return;
                    }
                }
               
                Log.WriteLog("开始加速");
                but_Link.Text = "结束加速";
                MenuCon_Link.Text = "结束加速";
                // Mode and node controls are locked while connected, because changing them clears
                // NodeItem.
                gB_Model.Enabled = false;               
                but_SelectNode.Enabled = false;
                MD5 md5 = new MD5();
                string IP = NodeItem.IP;
                string UserName = Local.User.UserName;
                string PassWord =md5.StrToMd(Local.User.Password);
                // The callback must be set before the connection is added, so the first dial
                // states reach RasDialFunc.
                CreateR.setCallBack = RasDialFunc;
                FNS.RASLink vpn = new FNS.RASLink();
                if (rbt_ModePptp.Checked) vpn.Create_VPN_Connection(ConnName, IP, UserName, PassWord, "PPTP");               
                else if (rbt_ModeL2tp.Checked) vpn.Create_VPN_Connection(ConnName, IP, UserName, PassWord, "L2TP");  
                else if (rbt_ModeSstp.Checked)
                {
                    // Mode three dials the node's URL instead of its IP.
                    IP = NodeItem.URL;
                    vpn.Create_VPN_Connection(ConnName, IP, UserName, PassWord, "SSTP");               
                }
                CreateR.AddConnection(ConnName, "", UserName, PassWord);
                // The entry is deleted right after the connection is added; the later hang-up uses
                // CreateR.hRasConn, not the entry name.
                RASAPI.RasDeleteEntry(null, ConnName);
                // Free users arm the disconnect countdown from Local.User.DisConnLink;
                // T_DisConnLink ticks every 1000 ms, so the value counts seconds.
                if (Local.User.Type == "1")
                {
                    DisConnLink = Local.User.DisConnLink;
                    T_DisConnLink.Enabled = true;
                }               
            }
            else
            {
                // Disconnect branch; T_DisConnLink_Tick also reaches it by calling this handler
                // with null arguments while the text reads "结束加速".
                if (Local.User.Type == "1")
                {                    
                    T_DisConnLink.Enabled = false;
                }
                NFI_Win.ShowBalloonTip(1000, "lanvefen", "连接已断开！", ToolTipIcon.Info);
                but_Link.Text = "开始加速";
                MenuCon_Link.Text = "开始加速";
                gB_Model.Enabled = true;                
                but_SelectNode.Enabled = true;
                // Hangs up first, then removes the entry in case it still exists.
                RASAPI.RasHangUp(CreateR.hRasConn);
                RASAPI.RasDeleteEntry(null, ConnName);
                lab_Mess.Text = "已结束！";
                Log.WriteLog("结束加速");
            }
        }       

        /// <summary>
        /// Releases the timers, notify icon and tooltip that the designer placed in components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 查询连接时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void T_State_Tick(object sender, EventArgs e)
        {
            // Runs every second and shows how long the first RAS connection has been up; nothing
            // changes when no connection exists.
            int cb = 0;
            int cr = 0;
            int RetVal = 0;
            RASAPI.RASCONN[] rc1;
            rc1 = new RASAPI.RASCONN[256];
            RASAPI.RasStats rc;
            rc = new RASAPI.RasStats();
            // Each RASCONN is sized 412 and the buffer holds 256 of them, so cb starts at 256 ×
            // 412 = 105,472 bytes.
            rc1[0].dwSize = 412;
            cb = 256 * rc1[0].dwSize;           
            try
            {
                // Exceptions are swallowed; RetVal and cr then stay 0, so the tick ends at the
                // count check.
                RetVal = RASAPI.RasEnumConnections(rc1, ref cb, ref cr);
            }
            catch
            {
            }

            if (RetVal != 0)            
                return;            
            if (cr <= 0)
                return;
            rc.dwSize = Marshal.SizeOf(rc);
            // Statistics are read for the first connection only.
            RetVal = RASAPI.RasGetConnectionStatistics(rc1[0].hRasConn, ref rc);
            string info;
            // 转换时间，毫秒数->时:分:秒
            long v1 = rc.dwConnectionDuration / 1000 / 3600;
            // Example: 3,725,000 ms gives v1 = 3725/3600 = 1, v2 = 3725/60 − 60 = 2, v3 = 3725 −
            // 120 − 3600 = 5, shown as "01:02:05".
            long v2 = rc.dwConnectionDuration / 1000 / 60 - v1 * 60;
            long v3 = rc.dwConnectionDuration / 1000 - v2 * 60 - v1 * 3600;
            info = v1.ToString("00") + ":" + v2.ToString("00") + ":" + v3.ToString("00");
            lab_LinkTime.Text = info;

        }
        /// <summary>
        /// 监控服务器是否已经断开连接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void T_DisConnLink_Tick(object sender, EventArgs e)
        {
            // A user whose Type is no longer "1", for instance after a refresh, stops the
            // countdown at once.
            if(Local.User.Type!="1")
            {
                DisConnLink = 0;
                T_DisConnLink.Enabled = false;
            }
            else
            {
                // At 0 the cooldown is armed and this timer stopped before but_Link_Click runs,
                // which then takes the disconnect branch because the button reads "结束加速". A
                // DisConnLink of 1200 gives about 20 minutes.
                if (DisConnLink == 0 && Local.User.Type == "1")
                {
                    LinkTime = Local.User.LinkTime;
                    T_LinkTime.Enabled = true;
                    T_DisConnLink.Enabled = false;
                    but_Link_Click(null, null);
                    NFI_Win.ShowBalloonTip(2000, "lanvefen", "20分钟已到，加速器已断开，请5分钟以后再重新连接！", ToolTipIcon.Info);
                }
                // After the trigger the value drops to -1, but the timer is already off.
                DisConnLink--;
            }
        }
        /// <summary>
        /// 重新连接计时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void T_LinkTime_Tick(object sender, EventArgs e)
        {
            // Stops at 0 or when the user is no longer free; the decrement below still runs and
            // leaves -1, which passes the LinkTime > 0 test in but_Link_Click.
            if (LinkTime == 0 || Local.User.Type!="1")
            {
                LinkTime = 0;
                T_LinkTime.Enabled = false;
            }
            LinkTime--;
        }
        /// <summary>
        /// 选择服务器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void but_SelectNode_Click(object sender, EventArgs e)
        {
            Node FrmNode = new Node();
            // The mode Tag ("1", "2" or "3") and Ver are handed to the Node dialog so it lists
            // nodes for the same mode and edition.
            if (rbt_ModePptp.Checked) FrmNode.Model = rbt_ModePptp.Tag.ToString();
            if (rbt_ModeL2tp.Checked) FrmNode.Model = rbt_ModeL2tp.Tag.ToString();
            if (rbt_ModeSstp.Checked) FrmNode.Model = rbt_ModeSstp.Tag.ToString();
            FrmNode.Ver = Ver;
            FrmNode.ShowDialog();
            // A dialog closed without a choice leaves NodeItem null, so the current node is kept.
            if (FrmNode.NodeItem == null) return;
            NodeItem = FrmNode.NodeItem;
            lab_Node.Text = NodeItem.Name;
            Log.WriteLog("手动选择加速节点为：" + lab_Node.Text);
        }

        /// <summary>
        /// Also wired to lab_QQ; starts Internet Explorer on a fixed protocol link.
        /// </summary>
        private void pic_QQ_Click(object sender, EventArgs e)
        {
            Process proc = new Process();
            proc.StartInfo.FileName = "IEXPLORE.EXE";
            proc.StartInfo.Arguments = "tencent://Message/?Menu=YES&Uin=10000000";
            proc.Start();
        }

        private void rbt_ModePptp_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires on the radio that loses its check; the Checked test limits
            // the work to the newly chosen mode.
            if (rbt_ModePptp.Checked)
            {
                NodeItem = null; lab_Node.Text = "";
                Log.WriteLog("选择加速模式一！");
                // SBindAutoNodeCallBack is set before Start, because SThreadProcAutoNode invokes
                // the field.
                AutoNodeThread = new Thread(new ThreadStart(SThreadProcAutoNode));
                SBindAutoNodeCallBack = new BindAutoNodeCallback(SetAutoNode);
                AutoNodeThread.IsBackground = true;
                AutoNodeThread.Priority = ThreadPriority.AboveNormal;
                AutoNodeThread.Start();
            }
        }

        private void rbt_ModeL2tp_CheckedChanged(object sender, EventArgs e)
        {
            // L2tpRegEdit runs before the node search, and its reboot prompt is modal.
            if (rbt_ModeL2tp.Checked)L2tpRegEdit();
             if (rbt_ModeL2tp.Checked)
            {
                NodeItem = null; lab_Node.Text = "";
                Log.WriteLog("选择加速模式二！");
                AutoNodeThread = new Thread(new ThreadStart(SThreadProcAutoNode));
                SBindAutoNodeCallBack = new BindAutoNodeCallback(SetAutoNode);
                AutoNodeThread.IsBackground = true;
                AutoNodeThread.Priority = ThreadPriority.AboveNormal;
                AutoNodeThread.Start();
            }
        }
        /// <summary>
        /// Writes ProhibitIPSec = "1" under the RasMan parameters only when it is not already "1",
        /// so the reboot prompt appears once until the value changes.
        /// </summary>
        private void L2tpRegEdit()
        {
            RegEdit edit = new RegEdit();
            string ProhibitIPSec = edit.ReadRegKey("SYSTEM\\CurrentControlSet\\Services\\RasMan\\Parameters", "ProhibitIPSec");
            if (ProhibitIPSec != "1")
            {
                edit.WriteRegKey("SYSTEM\\CurrentControlSet\\Services\\RasMan\\Parameters", "ProhibitIPSec", "1");
                if (MessageBoxShow.MessageYesNo("可以穿透防火墙，但是第一次运行需要重启，是否重启？")) PCTool.ReBoot();
            }
        }

        private void rbt_ModeSstp_CheckedChanged(object sender, EventArgs e)
        {
             if (rbt_ModeSstp.Checked)
            {
                NodeItem = null; lab_Node.Text = "";
                Log.WriteLog("选择加速模式三！");
                AutoNodeThread = new Thread(new ThreadStart(SThreadProcAutoNode));
                SBindAutoNodeCallBack = new BindAutoNodeCallback(SetAutoNode);
                AutoNodeThread.IsBackground = true;
                AutoNodeThread.Priority = ThreadPriority.AboveNormal;
                AutoNodeThread.Start();
            }
        }
        
        /// <summary>
        /// Minimizing hides the window; only the tray icon stays.
        /// </summary>
        private void Main_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                this.Visible = false;
            }
        }
        private void NFI_Win_MouseClick(object sender, MouseEventArgs e)
        {

            // Only the left button toggles the window; the right button opens MenuCon_Main through
            // the icon's ContextMenuStrip.
            if (e.Button.ToString() == "Left")
            {
                if (this.Visible == true)
                {
                    // Minimizing raises Main_Resize, which hides the window.
                    WindowState = FormWindowState.Minimized;
                }
                else
                {
                    this.Visible = true;
                    WindowState = FormWindowState.Normal;
                }
            }
        }

        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When setting "7" decodes to "1" the close goes through. Otherwise the first close
            // only minimizes and cancels, and a close while minimized, such as the tray Exit item,
            // goes through.
            if(En.DeText(Ini.IniReadValue("UserInfo", "7"), "Radio")=="1")
            {
                e.Cancel = false;
            }
            else if (WindowState != FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Minimized;
                e.Cancel = true;
                return;
            }
            else
                e.Cancel = false;
            // Reached only when closing proceeds; hang-up and entry removal run whether or not a
            // connection exists.
            RASAPI.RasHangUp(CreateR.hRasConn);
            RASAPI.RasDeleteEntry(null, ConnName);            
        }

        private void Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            Log.WriteLogEnd();
        }

        /// <summary>
        /// false selects the domestic edition, true the international one; it becomes the IsVip
        /// filter value 0 or 1 in SetGame and AutoNode.
        /// </summary>
        private bool Ver = false;
        private void but_ShiftGame_Click(object sender, EventArgs e)
        {
            // Only Type "3" may switch; others are offered the top-up page.
            if(Local.User.Type!="3")
            {
                if (MessageBoxShow.MessageYesNo("请加入vip会员之后再进行切换。\r\n是否加入？")) TS_TopUp_Click(null, null);
                return;
            }           
            if (Ver)
            {
                but_ShiftGame.Text = "切换到国际版加速(VIP专用)";
            }
            else
            {
                but_ShiftGame.Text = "切换到国内版加速";
            }
            Ver = !Ver;
            // Rebuilds the list from the cached Local.MyGameDs without a server call, then
            // restarts the node search, because nodes are also filtered by IsVip.
            SetGame(Local.MyGameDs);
            NodeItem = null; lab_Node.Text = "";
            AutoNodeThread = new Thread(new ThreadStart(SThreadProcAutoNode));
            SBindAutoNodeCallBack = new BindAutoNodeCallback(SetAutoNode);
            AutoNodeThread.IsBackground = true;
            AutoNodeThread.Priority = ThreadPriority.AboveNormal;
            AutoNodeThread.Start();
        }

        private void but_Refresh_Click(object sender, EventArgs e)
        {
            // Starts two independent threads, account refresh and game reload, which may finish in
            // either order; each delegate field is set before its thread starts.
            UThread = new Thread(new ThreadStart(SThreadProcLogin));
            SLoginCallBack = new SUserLoginCallback(SetUser);
            UThread.IsBackground = true;
            UThread.Start();
            MyGame.ShowMess = "更新游戏列表...";
            GThread = new Thread(new ThreadStart(SThreadProcGame));
            GameAdd = new SetGameCallback(SetGame);
            GThread.IsBackground = true;
            GThread.Start();
        }

        private void NFI_Win_BalloonTipClicked(object sender, EventArgs e)
        {
            // Day is parsed first, so a non-numeric Day throws; free users always get the top-up
            // page, paying users only with five days or fewer, as the balloon text in GetRoute
            // announces.
            int myday = int.Parse(Local.User.Day);
            switch (Local.User.Type)
            {
                case "1":
                    TS_TopUp_Click(null, null);
                    break;
                case "2":
                    if (myday <= 5) TS_TopUp_Click(null, null);
                    break;
                case "3":
                    if (myday <= 5) TS_TopUp_Click(null, null);
                    break;
            }          
        }
    }
}
