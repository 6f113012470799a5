/*
 * Checks the main window's menus, tray icon, balloon, link labels and error handling. Most of it
 * is judged by the browser pages and commands in the stub log. Page order is not fixed, so
 * comparisons sort first or wait for a count. Error handler tests call
 * Error.Application_ThreadException directly with a made-up exception and check the message shown,
 * the forms left open, Log.txt and the regsvr32 call. Registry keys added in a test are removed in
 * finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using QuadeZo.Function;
using QuadeZo.Static;
using Xunit;

namespace QuadeZo.Tests
{
    public class MenuTrayErrorTests : UiTest
    {
        /// <summary>
        /// The stub log entries that opened a browser page, in log order.
        /// </summary>
        private string[] Pages()
        {
            return StubLog().Where(l => l.StartsWith("IEXPLORE.EXE")).ToArray();
        }

        [Fact]
        public void SettingsOpenFromTheMenuAndTheTrayMenu()
        {
            Ui.Run(() =>
            {
                Main main = ShowMain("2", "30");
                int opened = 0;
                // A handler is set before each click and cancels the FrmSet dialog, so the count
                // of 2 proves both TS_Set and MenuCon_Set open it.
                Ui.When<FrmSet>(f => { opened++; Ui.Click(f, "but_Cancel"); });
                Ui.Click(main, "TS_Set");
                Ui.When<FrmSet>(f => { opened++; Ui.Click(f, "but_Cancel"); });
                Ui.Click(main, "MenuCon_Set");
                Assert.Equal(2, opened);
            });
        }

        [Fact]
        public void MenusLinksAndQQOpenTheirPagesInTheBrowser()
        {
            Ui.Run(() =>
            {
                Main main = ShowMain("3", "30");
                // Seven clicks here plus two login links make the nine pages waited for below.
                foreach (string c in new[] { "TS_Main", "TS_My369", "TS_TopUp", "TS_Guestbook", "TS_Help", "lab_Vip", "pic_QQ" })
                    Ui.Click(main, c);
                Login login = OpenLogin();
                Ui.Click(login, "lab_Register");
                Ui.Click(login, "lab_GetPassword");
                Assert.True(Ui.Pump(() => Pages().Length == 9));
                // Member pages go through login.aspx with e set to the EnText of user and password
                // joined by '|', then the target path URL-escaped, for example %2f for '/'.
                // Register and GetPassword open directly without e.
                string member = "IEXPLORE.EXE http://www.service.example/Member/login.aspx?e=" + new Encrype().EnText("standard|123456") + "&url=";
                Assert.Equal(new[]
                {
                    member + "../Default.aspx", member + "Default.aspx", member + "Recharge%2fDefault.aspx", member + "..%2fGuestbook.aspx",
                    member + "..%2fNewbieGuide.aspx", member + "Recharge%2fDefault.aspx", "IEXPLORE.EXE tencent://Message/?Menu=YES&Uin=10000000",
                    "IEXPLORE.EXE http://www.accel.example/Member/Register.aspx", "IEXPLORE.EXE http://www.accel.example/Member/GetPassword.aspx"
                }.OrderBy(l => l), Pages().OrderBy(l => l));
            });
        }

        [Fact]
        public void TrayIconHidesExitsAndItsBalloonOpensTopUpWhenDue()
        {
            Ui.Run(() =>
            {
                Main main = ShowMain("1", "0");
                MouseEventArgs left = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
                // A left click on the tray icon is expected to hide main within 3 seconds.
                Ui.Call(main, "NFI_Win_MouseClick", null, left);
                Assert.True(Ui.Pump(() => !main.Visible, 3000), "left click did not hide");

                // Of the three type and day pairs, only two lead to the top-up page. The pause
                // that follows makes sure no third page turns up late.
                foreach (string[] user in new[] { new[] { "1", "0" }, new[] { "2", "30" }, new[] { "3", "5" } })
                {
                    Local.User.Type = user[0];
                    Local.User.Day = user[1];
                    Ui.Call(main, "NFI_Win_BalloonTipClicked", null, EventArgs.Empty);
                }
                Assert.True(Ui.Pump(() => Pages().Length == 2));
                Ui.Pump(() => false, 500);
                Assert.Equal(2, Pages().Count(l => l.EndsWith("&url=Recharge%2fDefault.aspx")));

                // MenuCon_ZiZhu opens the member home page, Default.aspx.
                Ui.Click(main, "MenuCon_ZiZhu");
                Assert.True(Ui.Pump(() => Pages().Length == 3));
                Assert.EndsWith("&url=Default.aspx", Pages().Last());

                // Exit from the tray menu disposes main.
                Ui.Click(main, "MenuCon_Exit");
                Assert.True(main.IsDisposed);
            });
        }

        [Fact]
        public void ConnectedBalloonGoesByItselfAndAClickOnItOpensTopUp()
        {
            Ui.Run(() =>
            {
                Main main = OpenMain("free");
                // The balloon is found as a visible form whose title starts with 加速通道连接成功！.
                Func<Form> balloon = () => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text.StartsWith("加速通道连接成功！"));
                Connect(main);
                Assert.True(Ui.Pump(() => balloon() != null, 3000), "no balloon");
                // The balloon must close on its own, without any click.
                Assert.True(Ui.Pump(() => balloon() == null), "the balloon stays");
                Ui.Click(main, "MenuCon_Link");
                Connect(main, "MenuCon_Link");
                Assert.True(Ui.Pump(() => balloon() != null, 3000), "no balloon");
                MouseEventArgs left = new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0);
                // OnMouseDown is protected, so it is invoked through reflection to act as a left
                // click on the balloon. That click opens the top-up page.
                balloon().GetType().GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(balloon(), new object[] { left });
                Assert.True(Ui.Pump(() => Pages().Length == 1), "no page");
                Assert.EndsWith("&url=Recharge%2fDefault.aspx", Pages()[0]);
            });
        }

        [Fact]
        public void ErrorHandlerLogsAndAsksAbortRetryIgnoreWhereAbortExits()
        {
            Ui.Run(() =>
            {
                Form other = new Form();
                other.Show();
                ThreadExceptionEventArgs error = new ThreadExceptionEventArgs(new InvalidOperationException("磁盘已满"));
                // Retry keeps other forms open. Abort closes them, so other is disposed after the
                // second call.
                Ui.Answer(DialogResult.Retry);
                Error.Application_ThreadException(null, error);
                // The message joins the prefix, the exception text and newlines. The same prefix
                // is also written to Log.txt.
                Assert.Equal(new[] { "未处理错误: \n磁盘已满\n" + Environment.NewLine }, Ui.Messages);
                Assert.False(other.IsDisposed);
                Ui.Answer(DialogResult.Abort);
                Error.Application_ThreadException(null, error);
                Assert.True(other.IsDisposed);
                Assert.Contains("未处理错误: ", File.ReadAllText(Path.Combine(Dir, "Log.txt")));
            });
        }

        [Fact]
        public void FnsErrorRegistersTheControlAgainAndLoginRegistersItOnlyWhenMissing()
        {
            string clsid = "CLSID\\" + Const.FNSDLL;
            Ui.Run(() =>
            {
                Ui.Answer(DialogResult.OK);
                // A COMException naming the FNS class id registers FNS.dll from Dir silently with
                // regsvr32 and asks to reconnect.
                Error.Application_ThreadException(null, new ThreadExceptionEventArgs(new COMException("Retrieving the COM class factory for component with CLSID " + Const.FNSDLL + " failed")));
                Assert.Equal(new[] { "控件注册，请重新连接！" }, Ui.Messages);
                Assert.Equal(new[] { "regsvr32.exe /s " + Dir + "\\FNS.dll" }, StubLog());
            });
            // With the class id key present, RegsvrDll runs nothing and the log keeps one entry.
            // After the key is removed it registers again, making two.
            Registry.ClassesRoot.CreateSubKey(clsid).Close();
            try
            {
                Regsvr.RegsvrDll();
                Assert.Single(StubLog());
            }
            finally
            {
                Registry.ClassesRoot.DeleteSubKeyTree(clsid);
            }
            Regsvr.RegsvrDll();
            Assert.Equal(2, StubLog().Length);
        }

        [Fact]
        public void LogFileHoldsTheSessionBetweenItsMarks()
        {
            Ui.Run(() =>
            {
                Main main = OpenMain("vip");
                Connect(main);
                Ui.Click(main, "MenuCon_Link");
                main.Close();
                string[] events = { "========== 开始 ==========", "账号登陆！", "登陆主窗体！", "选择加速模式三！", "自动选择加速节点为：电信一区",
                    "开始加速", "服务器连接成功，建立加速通道！", "结束加速", "========== 结束 ==========" };
                // The first 20 characters of each line are dropped before comparing. The events
                // must appear in this order, with the start and end marks as the very first and
                // last lines.
                string[] lines = File.ReadAllLines(Path.Combine(Dir, "Log.txt")).Select(l => l.Substring(20)).ToArray();
                Assert.Equal(events, lines.Where(l => events.Contains(l)));
                Assert.Equal(events[0], lines.First());
                Assert.Equal(events.Last(), lines.Last());
            });
        }
    }
}
