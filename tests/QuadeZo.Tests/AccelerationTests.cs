/*
 * Exercises the main window's acceleration path end to end: picking a connection mode and node,
 * the node dialog, dialing and hanging up, game server routes, the cut for free accounts, dial
 * state messages, and the command and native structure helpers. Most tests open the main window
 * for a stub account. They then check labels, the stub log entries for commands and calls the
 * program made, and the messages raised along the way. Tests that touch the registry or PATH put
 * them back in finally blocks.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Microsoft.Win32;
using QuadeZo.Function;
using QuadeZo.Static;
using Xunit;

namespace QuadeZo.Tests
{
    public class AccelerationTests : UiTest
    {
        /// <summary>
        /// Checks the radio button of the given mode and returns the node label, read only once it
        /// holds some text. The node it shows depends on both the mode and the current
        /// Local.SerIP.Link.
        /// </summary>
        private static string Choose(Main main, string mode)
        {
            Ui.Get<RadioButton>(main, mode).Checked = true;
            Ui.Pump(() => Ui.Text(main, "lab_Node") != "");
            return Ui.Text(main, "lab_Node");
        }

        [Fact]
        public void ModeChoicePicksANodeOfThatModeAndLine()
        {
            Ui.Run(() =>
            {
                // A VIP account starts in SSTP mode on 电信一区, which the first two assertions pin
                // down before anything is changed.
                Main main = OpenMain("vip");
                Assert.True(Ui.Get<RadioButton>(main, "rbt_ModeSstp").Checked);
                Assert.Equal("电信一区", Ui.Text(main, "lab_Node"));
                // The line is changed before the mode switch so that the PPTP choice reads it.
                // Line "2" gives 网通一区 rather than a 电信 node, which shows the pick follows both
                // mode and line.
                Local.SerIP.Link = "2";
                Assert.Equal("网通一区", Choose(main, "rbt_ModePptp"));
            });
        }

        [Fact]
        public void L2tpSetsProhibitIPSecOnceAndRestartsOnYes()
        {
            // The RasMan parameters key, where L2TP mode is expected to write ProhibitIPSec. The
            // value is removed first so the restart question is due on this run.
            const string key = @"SYSTEM\CurrentControlSet\Services\RasMan\Parameters";
            Registry.LocalMachine.CreateSubKey(key).DeleteValue("ProhibitIPSec", false);
            try
            {
                Ui.Run(() =>
                {
                    Main main = OpenMain("vip");
                    Ui.Answer(DialogResult.Yes);
                    Assert.Equal("电信一区", Choose(main, "rbt_ModeL2tp"));
                    // Choosing L2TP asks once about a restart. Because the reply was Yes,
                    // ProhibitIPSec now reads "1" and a restart command was run.
                    Assert.Equal(new[] { "可以穿透防火墙，但是第一次运行需要重启，是否重启？" }, Ui.Messages);
                    Assert.Equal("1", new RegEdit().ReadRegKey(key, "ProhibitIPSec"));
                    Assert.True(Logged("shutdown.exe -r -t 0"));
                    // Switching away and back to L2TP must not ask again: with ProhibitIPSec
                    // already set, the message list stays at one entry.
                    Choose(main, "rbt_ModePptp");
                    Choose(main, "rbt_ModeL2tp");
                    Assert.Single(Ui.Messages);
                });
            }
            finally
            {
                // Removes the value again so later tests also start without it.
                Registry.LocalMachine.CreateSubKey(key).DeleteValue("ProhibitIPSec", false);
            }
        }

        [Fact]
        public void NodeDialogTestsSpeedsReloadsAndHandsTheChosenNodeOn()
        {
            Ui.Run(() =>
            {
                Main main = OpenMain("vip");
                Choose(main, "rbt_ModePptp");
                // Clearing the current node makes the wait below depend on the dialog's own node
                // read, not on a node left over from the login.
                Local.Node = null;
                // These steps act on the Node dialog that the but_SelectNode click further down
                // opens.
                Ui.When<Node>(node =>
                {
                    Ui.Click(node, "but_Read");
                    DataGridView grid = Ui.Get<DataGridView>(node, "dgv_Node");
                    // The dialog's lab_State text is the failure message, so a failed read reports
                    // the dialog's own status.
                    Assert.True(Ui.Pump(() => grid.Visible && Local.Node != null), Ui.Text(node, "lab_State"));
                    // The codes are sorted before comparing, so the row order of the grid does not
                    // matter.
                    Assert.Equal(new[] { "DX001", "DX002" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Col_Code"].Value.ToString()).OrderBy(c => c));
                    DataTable rows = Ui.Get<DataTable>(node, "ModelDT");
                    // Every Speed cell must end up as a value ending in "ms" before the first
                    // row's Lost count is checked against "0".
                    Assert.True(Ui.Pump(() => rows.Rows.Cast<DataRow>().All(r => r["Speed"].ToString().EndsWith("ms"))));
                    Assert.Equal("0", rows.Rows[0]["Lost"]);
                    // Each click flips the batch speed test button between 开始批量测速 and 停止批量测速, so
                    // after two clicks it shows 停止批量测速 again.
                    Ui.Click(node, "but_Speed");
                    Assert.Equal("开始批量测速", Ui.Text(node, "but_Speed"));
                    Ui.Click(node, "but_Speed");
                    Assert.Equal("停止批量测速", Ui.Text(node, "but_Speed"));
                    // DX002 is chosen instead of the first row to prove that the selected row is
                    // what main receives; main then shows 电信二区.
                    DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["Col_Code"].Value.ToString() == "DX002");
                    row.Selected = true;
                    Ui.Click(node, "but_OK");
                });
                Ui.Click(main, "but_SelectNode");
                Assert.Equal("电信二区", Ui.Text(main, "lab_Node"));
            });
        }

        [Fact]
        public void LinkDialsRoutesCountsAndHangsUp()
        {
            Ui.Run(() =>
            {
                Main main = OpenMain("vip");
                Connect(main);
                // In SSTP mode the dial uses the node URL. The PPTP dial further down uses the
                // node IP, with the same account and credential string.
                Assert.True(Logged("FNS Create_VPN_Connection 369VPN dx1.nodes.example vip E10ADC3949BA59ABBE56E057F20F883E SSTP"));
                // After dialing, each game server gets a route through 127.0.8.2.
                Assert.True(Logged("cmd.exe /C route add 127.11.3.0 mask 255.255.255.0 127.0.8.2"));
                // The link time must start counting within 3 seconds. T_DisConnLink stays off for
                // this VIP account, unlike the free account test where the link is cut.
                Assert.True(Ui.Pump(() => Ui.Text(main, "lab_LinkTime") != "00:00:00", 3000));
                Assert.False(Ui.Get<Timer>(main, "T_DisConnLink").Enabled);
                // MenuCon_Link while linked ends the link, giving 已结束！ and exactly one RasHangUp
                // entry.
                Ui.Click(main, "MenuCon_Link");
                Assert.Equal("已结束！", Ui.Text(main, "lab_Mess"));
                Assert.Single(StubLog(), l => l.StartsWith("RasHangUp"));

                // A second round on line "2" in PPTP mode, ended this time by closing the window.
                Local.SerIP.Link = "2";
                Choose(main, "rbt_ModePptp");
                Connect(main, "MenuCon_Link");
                Assert.True(Logged("FNS Create_VPN_Connection 369VPN 127.0.2.1 vip E10ADC3949BA59ABBE56E057F20F883E PPTP"));
                main.Close();
                // Closing main while linked hangs up as well, which accounts for the second
                // RasHangUp entry.
                Assert.Equal(2, StubLog().Count(l => l.StartsWith("RasHangUp")));
            });
        }

        [Fact]
        public void NodeListThatFailedAtStartLeavesNoNodeAndLinkAsksForOne()
        {
            // With the shared server stopped, the node list read at login start fails. A
            // replacement server is started only after the login window has come up, so the login
            // itself can still succeed.
            Server.Stop();
            // The replacement listens on the port of the default web proxy address and serves
            // Data.txt from Bin along with UpdateDir.
            StubServer.Server again = new StubServer.Server(((WebProxy)WebRequest.DefaultWebProxy).Address.Port, Path.Combine(Bin, "Data.txt"), UpdateDir);
            Ui.Run(() =>
            {
                // No answers the close question raised by the failed read, so the login window
                // stays open.
                Ui.Answer(DialogResult.No);
                Login login = OpenLogin();
                // Local.Node becomes non-null even though the read failed, so this wait cannot
                // show whether the read succeeded.
                Assert.True(Ui.Pump(() => Local.Node != null));
                again.Start();
                Assert.Equal(DialogResult.OK, LogIn(login, "standard", "123456").DialogResult);
                login.Close();
                Main main = new Main();
                main.Show();
                Ui.Pump(() => false, 1000);
                // After the failed node list read, main shows no node.
                Assert.Equal("", Ui.Text(main, "lab_Node"));
                // the test host outlives a worker thread's exception, the program does not: choose on this thread
                Assert.Null(Ui.Call(main, "AutoNode"));
                Ui.Answer(DialogResult.OK);
                // Linking without a node only asks for one. The caption stays 开始加速, so no dial
                // starts.
                Ui.Click(main, "but_Link");
                Assert.Equal(new[] { "无法读取验证信息！是否关闭？", "请选择加速服务器！" }, Ui.Messages);
                Assert.Equal("开始加速", Ui.Text(main, "but_Link"));
            });
            again.Stop();
        }

        [Fact]
        public void FreeUserIsCutAndWaitsBeforeLinkingAgain()
        {
            Ui.Run(() =>
            {
                Main main = OpenMain("free");
                // Setting DisConnLink to 1 with LinkTime 90 is expected to cut this free account's
                // link on its own within the 5 second wait below, ending in a RasHangUp.
                Local.User.DisConnLink = 1;
                Local.User.LinkTime = 90;
                Connect(main);
                Assert.True(Ui.Pump(() => Ui.Text(main, "but_Link") == "开始加速", 5000));
                Assert.True(Logged("RasHangUp"));
                Ui.Answer(DialogResult.OK);
                // Linking again right after the cut is refused with the two minute message.
                Ui.Click(main, "MenuCon_Link");
                Assert.Equal(new[] { "2分钟之后重新连接" }, Ui.Messages);
            });
        }

        [Fact]
        public void DialStatesAndErrorsShowTheirMessages()
        {
            Ui.Run(() =>
            {
                Main main = ShowMain("2", "30");
                // Calls RasDialFunc directly with a state and error code and returns the resulting
                // lab_Mess, so each state's text is checked without dialing.
                Func<int, int, string> state = (s, error) => { Ui.Call(main, "RasDialFunc", 0u, s, error); return Ui.Text(main, "lab_Mess"); };
                Assert.Equal("正在连接服务器...", state(0, 0));
                Assert.Equal("正在连接服务器!", state(5, 0));
                Assert.Equal("正在验证服务器口令!", state(12, 0));
                Assert.Equal("验证成功!", state(14, 0));
                Assert.Equal("服务器连接失败!", state(0x2001, 0));
                Assert.Equal("服务器正在连接!", state(3, 0));
                // A nonzero error takes precedence over the state: state 5 with error 691 gives
                // the wrong password text with its code.
                Assert.Equal("用户或密码错误！代号:691", state(5, 691));
                RASAPI ras = new RASAPI();
                // RASAPI.Error gives a fixed text for codes it knows. Any other code, such as 700,
                // gives 未知错误 followed by the number.
                Assert.Equal("无此服务器或服务器已关闭!代号:769", ras.Error(769));
                Assert.Equal("未知错误,错误700", ras.Error(700));
            });
        }

        [Fact]
        public void RoutesSkipServersWithoutAValidAddressOrMask()
        {
            Ui.Run(() =>
            {
                Main main = ShowMain("2", "30");
                Controls.List.MyListBox list = Ui.Get<Controls.List.MyListBox>(main, "MyGame");
                Model.AreaModel area = new Model.AreaModel();
                // Three servers: a valid address and mask, an empty mask, and a host name in place
                // of an address. Only the first may become a route.
                foreach (string[] s in new[] { new[] { "127.11.1.0", "255.255.255.0" }, new[] { "127.11.2.0", "" }, new[] { "game.example", "255.0.0.0" } })
                    area.ServerModel.Add(new Model.GServerModel { IP = s[0], Mask = s[1] });
                list.AddItem(1, new Model.GameModel(), new[] { area }.ToList());
                // NodeItem is set directly, so GetRoute has a node without going through the node
                // list.
                Ui.Set(main, "NodeItem", new Model.NodeModel { Name = "电信一区", IP = "127.0.1.1", URL = "dx1.nodes.example" });
                // GetRoute returns true but starts no command; the route command appears only once
                // Connect dials.
                Assert.True((bool)Ui.Call(main, "GetRoute"));
                Assert.Empty(StubLog());
                Connect(main);
                Assert.Equal(new[] { "cmd.exe /C route add 127.11.1.0 mask 255.255.255.0 127.0.8.2" }, StubLog().Where(l => l.StartsWith("cmd.exe")));
            });
        }

        [Fact]
        public void RouteCommandWithMuchErrorOutputStillEnds()
        {
            // Writes a shell script named cmd.exe that sends 200000 zero bytes to standard error
            // and exits.
            File.WriteAllText(Path.Combine(Dir, "cmd.exe"), "#!/bin/sh\nhead -c 200000 /dev/zero >&2\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(Dir, "cmd.exe")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // Dir is put first on PATH so this script is the cmd.exe that gets found. The colon
            // separator and the script require a Unix-like host.
            Environment.SetEnvironmentVariable("PATH", Dir + ":" + path);
            try
            {
                // Cmd runs on a background thread with a 10 second join. If it never returns, the
                // test fails instead of hanging, and the thread does not keep the process alive.
                System.Threading.Thread t = new System.Threading.Thread(() => new DOSCMD().Cmd("route print"));
                t.IsBackground = true;
                t.Start();
                Assert.True(t.Join(10000), "cmd.exe never ended");
            }
            finally { Environment.SetEnvironmentVariable("PATH", path); }
        }

        [Fact]
        public void RasStructuresHaveTheirNativeSizes()
        {
            // The marshaled sizes must equal the native RAS structure sizes; a changed field or
            // packing shows up here first.
            Assert.Equal(2884, System.Runtime.InteropServices.Marshal.SizeOf(typeof(RASAPI.RASENTRY)));
            Assert.Equal(160, System.Runtime.InteropServices.Marshal.SizeOf(typeof(RASAPI.RASCONNSTATUS)));
        }

        [Fact]
        public void NodeListKeepsTheModeTheLineOrAllLinesAndTheEdition()
        {
            Ui.Run(() =>
            {
                Login login = OpenLogin();
                Assert.True(Ui.Pump(() => Local.Node != null));
                // Sets the line, opens a Node dialog with the given Model and Ver, and returns its
                // Code values sorted and joined. The line has to be set before the dialog is
                // created so the list can be filtered by it.
                Func<string, string, bool, string> list = (model, link, vip) =>
                {
                    Local.SerIP.Link = link;
                    Node node = new Node { Model = model, Ver = vip };
                    node.Show();
                    string codes = string.Join(",", Ui.Get<DataTable>(node, "ModelDT").Rows.Cast<DataRow>().Select(r => r["Code"].ToString()).OrderBy(c => c));
                    node.Close();
                    return codes;
                };
                // Model "2" on line "1" gives only DX001. Model "1" on line "5" gives codes from
                // every line, and model "3" with Ver true gives the international GJ002.
                Assert.Equal("DX001", list("2", "1", false));
                Assert.Equal("DX001,DX002,WT001", list("1", "5", false));
                Assert.Equal("GJ002", list("3", "2", true));
            });
        }
    }
}
