/*
 * Covers account handling around the login and main windows: remembered password and automatic
 * login across starts, the update offer and a failed update check, refreshing account and game
 * list, deleting a game, switching between domestic and international editions, and opening the
 * game dialog. Settings left by one Login instance are read by the next one, so the three logins
 * in the first test must run in their written order.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QuadeZo.Controls.List;
using QuadeZo.Static;
using Xunit;

namespace QuadeZo.Tests
{
    public class AccountTests : UiTest
    {
        [Fact]
        public void RememberedPasswordAndAutoLoginComeBackAtTheNextStart()
        {
            Ui.Run(() =>
            {
                Login first = OpenLogin();
                // Ticking automatic login also ticks remember password, which the next assertion
                // relies on.
                Ui.Get<CheckBox>(first, "ckb_Login").Checked = true;
                Assert.True(Ui.Get<CheckBox>(first, "ckb_Pass").Checked);
                Assert.Equal(DialogResult.OK, LogIn(first, "vip", "123456").DialogResult);
                first.Close();

                // A fresh Login reads the saved settings. With automatic login on, it fills in
                // name and password and closes with OK by itself.
                Login second = new Login();
                second.Show();
                Assert.True(Ui.Pump(() => second.DialogResult == DialogResult.OK), "no automatic login");
                Assert.Equal("vip", Ui.Text(second, "txt_UserName"));
                Assert.Equal("123456", Ui.Get<Controls.TextBox.PassTextBox>(second, "txt_Pass").TextV);
                // With both boxes cleared before closing, the third start keeps the user name but
                // leaves the password empty and does not log in on its own.
                Ui.Get<CheckBox>(second, "ckb_Login").Checked = false;
                Ui.Get<CheckBox>(second, "ckb_Pass").Checked = false;
                second.Close();

                Login third = OpenLogin();
                Assert.Equal("vip", Ui.Text(third, "txt_UserName"));
                Assert.Equal("", Ui.Get<Controls.TextBox.PassTextBox>(third, "txt_Pass").TextV);
                Assert.NotEqual(DialogResult.OK, third.DialogResult);
            });
        }

        [Fact]
        public void NewFileOnTheServerOffersTheUpdateAndYesStartsUpdateExe()
        {
            // A QuadeZo.exe placed in UpdateDir is what makes the login report 发现更新！.
            File.WriteAllText(Path.Combine(UpdateDir, "QuadeZo.exe"), "新版本");
            Ui.Run(() =>
            {
                Ui.Answer(DialogResult.Yes);
                Login login = OpenLogin();
                Assert.Equal("发现更新！", Ui.Text(login, "lab_State"));
                Assert.Equal(new[] { "发现更新,是否马上更新？" }, Ui.Messages);
                // Answering Yes to the update offer starts Update.exe.
                Assert.True(Logged("Update.exe"));
            });
        }

        [Fact]
        public void FailedUpdateDownloadAsksAndYesClosesTheLogin()
        {
            // With the server stopped, the update check fails and the login asks whether to close.
            Server.Stop();
            Ui.Run(() =>
            {
                Ui.Answer(DialogResult.Yes);
                Login login = new Login();
                bool late = false;
                // If Yes did not close the login, a 10 second timer closes it instead. ShowDialog
                // therefore always returns, and late tells which path closed it.
                Timer stop = new Timer { Interval = 10000 };
                stop.Tick += (s, e) => { stop.Stop(); late = true; login.Close(); };
                stop.Start();
                Assert.Equal(DialogResult.Cancel, login.ShowDialog());
                stop.Stop();
                Assert.False(late, "Yes did not close the login");
                Assert.Equal(new[] { "无法读取验证信息！是否关闭？" }, Ui.Messages);
            });
        }

        [Fact]
        public void RefreshLogsInAgainAndReloadsAccountAndGames()
        {
            Ui.Run(() =>
            {
                Main main = OpenMain("standard");
                MyListBox list = Ui.Get<MyListBox>(main, "MyGame");
                // Clearing the list and the type name means that seeing both again proves the
                // refresh reloaded them.
                list.Clear();
                Local.User.TypeName = "";
                Ui.Click(main, "but_Refresh");
                // ShowMess reads 更新游戏列表... while the reload runs and is empty once it is done.
                Assert.Equal("更新游戏列表...", list.ShowMess);
                Assert.True(Ui.Pump(() => list.Item.Count == 2 && Ui.Text(main, "lab_Type") == "标准用户"));
                Assert.Equal("", list.ShowMess);

                // A refresh with the server stopped must still end its read and leave the two
                // games in place.
                Server.Stop();
                Ui.Click(main, "but_Refresh");
                Assert.True(Ui.Pump(() => list.ShowMess == ""), "game list read did not end");
                Assert.Equal(2, list.Item.Count);
            });
        }

        [Fact]
        public void DeletingAGameAsksAndOnYesReloadsTheListWithoutIt()
        {
            Ui.Run(() =>
            {
                Main main = OpenMain("standard");
                MyListBox list = Ui.Get<MyListBox>(main, "MyGame");
                // No to the delete question keeps both games.
                Ui.Answer(DialogResult.No);
                Ui.Click(list.Item[1], "pic_Delete");
                Assert.Equal(2, list.Item.Count);
                Ui.Answer(DialogResult.Yes);
                Ui.Answer(DialogResult.OK);
                Ui.Click(list.Item[1], "pic_Delete");
                // The question is asked once per click, naming item 1, 英雄联盟. The success message
                // comes only after Yes.
                Assert.Equal(new[] { "是否删除游戏：英雄联盟", "是否删除游戏：英雄联盟", "删除成功！" }, Ui.Messages);
                Assert.True(Ui.Pump(() => list.Item.Count == 1 && list.ShowMess == ""));
                // After the reload only 魔兽世界 is left.
                Assert.Equal("魔兽世界", list.Item[0].Game.Name);
            });
        }

        [Fact]
        public void VipSwitchesEditionOthersAreAskedToJoin()
        {
            Ui.Run(() =>
            {
                Main main = OpenMain("vip");
                MyListBox list = Ui.Get<MyListBox>(main, "MyGame");
                // For a VIP account each click flips the edition. The caption names the edition
                // the next click would switch to, and the game list and node follow the edition.
                Ui.Click(main, "but_ShiftGame");
                Assert.Equal("切换到国内版加速", Ui.Text(main, "but_ShiftGame"));
                Assert.Equal("激战2", list.Item.Single().Game.Name);
                Assert.True(Ui.Pump(() => Ui.Text(main, "lab_Node") == "国际电信"));
                Ui.Click(main, "but_ShiftGame");
                Assert.Equal("切换到国际版加速(VIP专用)", Ui.Text(main, "but_ShiftGame"));
                Assert.Equal("魔兽世界", list.Item.Single().Game.Name);
                Assert.True(Ui.Pump(() => Ui.Text(main, "lab_Node") == "电信一区"));

                // Type "2" is not VIP, so switching asks to join. Yes opens the recharge page and
                // leaves the caption unchanged.
                Local.User.Type = "2";
                Ui.Answer(DialogResult.Yes);
                Ui.Click(main, "but_ShiftGame");
                Assert.Equal(new[] { "请加入vip会员之后再进行切换。\r\n是否加入？" }, Ui.Messages);
                Assert.True(Logged("IEXPLORE.EXE http://www.service.example/Member/login.aspx?e="));
                Assert.EndsWith("&url=Recharge%2fDefault.aspx", StubLog().Last());
                Assert.Equal("切换到国际版加速(VIP专用)", Ui.Text(main, "but_ShiftGame"));
            });
        }

        [Fact]
        public void AddGameAndRowDoubleClickOpenTheGameDialog()
        {
            Ui.Run(() =>
            {
                Main main = OpenMain("standard");
                MyListBox list = Ui.Get<MyListBox>(main, "MyGame");
                Game opened = null;
                Ui.When<Game>(g => { opened = g; Ui.Click(g, "but_Cancel"); });
                // lab_Add opens the Game dialog with Flag 0 and no row data.
                Ui.Click(list, "lab_Add");
                Assert.Equal(0, opened.Flag);
                Assert.Equal(DialogResult.Cancel, opened.DialogResult);

                Ui.When<Game>(g => { opened = g; Ui.Click(g, "but_Cancel"); });
                // Double-clicking a row opens the dialog with Flag 1 and that row's UGID, game and
                // area, and makes the row the list's selection.
                Ui.Call(list.Item[0], "This_DoubleClick", null, null);
                Assert.Equal(1, opened.Flag);
                Assert.Equal("2", opened.UGID);
                Assert.Equal("魔兽世界", opened.Item.Name);
                Assert.Equal("电信一区", opened.Area.Name);
                Assert.Same(list.Item[0], list.SelectItem);
            });
        }
    }
}
