/*
 * Checks what the login window does for each server answer: a right password opens main with
 * account, network and game data; a wrong password, an inactive account or a stopped server each
 * show their own text; and a failing game list still lets main open. The last test covers the
 * password box keeping a value set while it has focus.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QuadeZo.Static;
using Xunit;

namespace QuadeZo.Tests
{
    public class LoginTests : UiTest
    {
        [Theory]
        [InlineData("vip", "VIP用户", "3", true)]
        [InlineData("free", "免费用户", "永久", false)]
        public void RightPasswordOpensMainWithAccountNetworkAndGames(string user, string type, string day, bool vip)
        {
            Ui.Run(() =>
            {
                Login login = OpenLogin();
                Assert.Equal("", Ui.Text(login, "lab_State"));
                Main main = OpenMain(user);
                Assert.Equal(user, Ui.Text(main, "lab_UserName"));
                Assert.Equal(type, Ui.Text(main, "lab_Type"));
                Assert.Equal(day, Ui.Text(main, "lab_Day"));
                Assert.Equal(vip, Ui.Get<PictureBox>(main, "pic_VIP").Visible);
                Assert.Equal("电信", Ui.Text(main, "lab_LocalIP"));
                Controls.List.MyListBox games = Ui.Get<Controls.List.MyListBox>(main, "MyGame");
                Assert.Equal("魔兽世界", games.Item.Single().Game.Name);
                Assert.NotEmpty(games.Item.Single().Area.Single().ServerModel);
            });
        }
            [Fact]
        public void WrongPasswordSaysSoAndLetsTheUserTryAgain()
        {
            Ui.Run(() =>
            {
                Login login = LogIn(OpenLogin(), "vip", "654321");
                Assert.Equal("用户名或密码错误！", Ui.Text(login, "lab_State"));
                // After a wrong password the fields stay enabled, so a second attempt with the
                // right password closes with OK.
                Assert.True(Ui.Get<TextBox>(login, "txt_UserName").Enabled);
                Assert.Equal(DialogResult.OK, LogIn(login, "vip", "123456").DialogResult);
            });
        }

        [Fact]
        public void AccountNotActivatedAsksForTheEmailActivation()
        {
            Ui.Run(() =>
            {
                Ui.Answer(DialogResult.OK);
                Login login = LogIn(OpenLogin(), "inactive", "123456");
                // An inactive account shows 账号未激活！, points to email activation and does not close
                // the login.
                Assert.Equal("账号未激活！", Ui.Text(login, "lab_State"));
                Assert.Equal(new[] { "请通过邮箱激活账号！" }, Ui.Messages);
                Assert.NotEqual(DialogResult.OK, login.DialogResult);
            });
        }

        [Fact]
        public void StoppedServerGivesServerConnectionFailed()
        {
            Server.Stop();
            Ui.Run(() =>
            {
                // No keeps the login open, so the state label can be read afterwards.
                Ui.Answer(DialogResult.No);
                Login login = LogIn(OpenLogin(), "vip", "123456");
                Assert.Equal(new[] { "无法读取验证信息！是否关闭？" }, Ui.Messages);
                Assert.Equal("服务器连接失败！", Ui.Text(login, "lab_State"));
            });
        }

        [Fact]
        public void GameListThatFailsAfterTheLoginStillOpensTheMainWindow()
        {
            Ui.Run(() =>
            {
                Login login = OpenLogin();
                Local.User.UserName = "vip";
                Server.Stop();
                // With the server stopped, SSetText with 4 must still close the login with OK and
                // leave Local.MyGameDs null, so a failed game list read does not hold main back.
                Ui.Call(login, "SSetText", 4);
                Assert.True(Ui.Pump(() => login.DialogResult == DialogResult.OK), "login did not close");
                Assert.Null(Local.MyGameDs);
            });
        }

        [Fact]
        public void PasswordSetWhileItsBoxHasFocusIsKeptWhenTheFocusLeaves()
        {
            Ui.Run(() =>
            {
                Login login = OpenLogin();
                Controls.TextBox.PassTextBox pass = Ui.Get<Controls.TextBox.PassTextBox>(login, "txt_Pass");
                // The window is activated first so the password box can take focus. The value is
                // set only once it has focus.
                login.Activate();
                pass.Focus();
                Assert.True(Ui.Pump(() => pass.Focused), "no focus");
                pass.TextV = "123456";
                Ui.Get<TextBox>(login, "txt_UserName").Focus();
                Assert.True(Ui.Pump(() => !pass.Focused), "focus stayed");
                // The value set while focused must survive the focus moving to the user name box.
                Assert.Equal("123456", pass.TextV);
            });
        }
    }
}
