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
    }
}
