/*
 * Exercises the main window and helpers through the Ui harness on its single UI thread. The tests
 * cover three things: settings chosen in the settings dialog change how Main closes and whether it
 * connects on its own; gzip data round-trips through Function.Compress; and a game DataSet placed
 * in Local.MyGameDs before the window opens fills the MyGame list. Each test gets its own folder
 * and server from UiTest.
 */
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using QuadeZo.Controls.List;
using QuadeZo.Model;
using QuadeZo.Static;
using Xunit;

namespace QuadeZo.Tests
{
    public class SettingsAndGameListTests : UiTest
    {
        /// <summary>
        /// Calls the private closing handler directly with a user close and reports whether the
        /// handler set Cancel, so true means the window stayed open.
        /// </summary>
        private static bool Closing(Main main)
        {
            FormClosingEventArgs e = new FormClosingEventArgs(CloseReason.UserClosing, false);
            Ui.Call(main, "Main_FormClosing", main, e);
            return e.Cancel;
        }

        [Fact]
        public void SettingsDialogStoresAutoLinkAndCloseChoiceThatMainReads()
        {
            Ui.Run(() =>
            {
                // With the default close choice, closing is cancelled and the window only hides;
                // it is shown and restored again so the settings menu can be used.
                Main main = ShowMain("2", "30");
                Assert.True(Closing(main));
                Assert.True(Ui.Pump(() => !main.Visible, 3000), "not hidden to the tray");
                main.Visible = true;
                main.WindowState = FormWindowState.Normal;

                // The handler is queued before the click so it is already waiting whenever the
                // settings dialog becomes visible, even if the click does not return until that
                // dialog closes.
                Ui.When<FrmSet>(f =>
                {
                    Assert.False(Ui.Get<CheckBox>(f, "ckb_Link").Checked);
                    Assert.True(Ui.Get<RadioButton>(f, "rbt_Min").Checked);
                    Ui.Get<CheckBox>(f, "ckb_Link").Checked = true;
                    Ui.Get<RadioButton>(f, "rbt_Exit").Checked = true;
                    Ui.Click(f, "but_OK");
                });
                Ui.Click(main, "TS_Set");

                // After choosing exit, the same close is no longer cancelled.
                Assert.False(Closing(main));
                // With automatic linking switched on, picking a node alone starts the connection:
                // the button text flips and the status label reports success.
                Ui.Call(main, "SetAutoNode", new NodeModel { ID = 1, Name = "电信一区", IP = "127.0.1.1", URL = "dx1.nodes.example" });
                Assert.Equal("结束加速", Ui.Text(main, "but_Link"));
                Assert.True(Ui.Pump(() => Ui.Text(main, "lab_Mess") == "服务器连接成功!"));
                Ui.Pump(() => false, 500);
                // Clicks the button again to end the running connection before the harness closes
                // every form.
                Ui.Click(main, "but_Link");
            });
        }

        [Fact]
        public void DecompressedAnswerHoldsItsBytesAndNoMore()
        {
            byte[] data = System.Text.Encoding.UTF8.GetBytes("魔兽世界");
            MemoryStream ms = new MemoryStream();
            // The gzip stream is disposed before reading the MemoryStream so its trailer is
            // written; ToArray still works on the closed stream.
            using (GZipStream gz = new GZipStream(ms, CompressionMode.Compress)) gz.Write(data, 0, data.Length);
            // Asserting equality on the whole array checks both content and length, so trailing
            // padding or truncation fails.
            Assert.Equal(data, new Function.Compress().DeCompressToBytes(ms.ToArray()));
        }

        [Fact]
        public void SetGameListsTheEditionsGamesWithAreasAndServers()
        {
            DataSet ds = new DataSet();
            DataTable g = ds.Tables.Add("UserGame");
            g.Columns.Add("ID", typeof(int)); g.Columns.Add("GameID", typeof(int)); g.Columns.Add("Name"); g.Columns.Add("Code");
            g.Columns.Add("Image", typeof(byte[])); g.Columns.Add("IsVip", typeof(int));
            // Only the row with IsVip 1 is absent from the expected list below, while the other
            // two keep their table order: 101 then 102.
            g.Rows.Add(1, 101, "魔兽世界", "WOW", null, 0);
            g.Rows.Add(2, 103, "激战2", "GW2", null, 1);
            g.Rows.Add(3, 102, "英雄联盟", "LOL", null, 0);
            DataTable a = ds.Tables.Add("UserGameArea");
            a.Columns.Add("ID", typeof(int)); a.Columns.Add("AreaName"); a.Columns.Add("GameID", typeof(int)); a.Columns.Add("Name"); a.Columns.Add("IPMask");
            // Two area rows share ID 1 and must merge into one item; the first row's mask text
            // holds two servers separated by '#', each written as address ':' mask.
            a.Rows.Add(1, "一区", 101, "魔兽世界", "127.11.1.0:255.255.255.0#127.11.2.0:255.255.0.0");
            a.Rows.Add(1, "二区", 101, "魔兽世界", "127.11.3.0:255.255.255.0");
            a.Rows.Add(2, "欧服", 103, "激战2", "127.13.1.0:255.255.0.0");
            a.Rows.Add(3, "艾欧尼亚", 102, "英雄联盟", "127.12.1.0:255.255.255.0");
            // Set after the UiTest constructor has reset Local.MyGameDs to null, and before Main
            // is created so the window reads it while loading.
            Local.MyGameDs = ds;
            Ui.Run(() =>
            {
                MyListBox list = Ui.Get<MyListBox>(ShowMain("2", "30"), "MyGame");
                Assert.Equal(new[] { "魔兽世界", "英雄联盟" }, list.Item.Select(i => i.Game.Name));
                // Item names come from the game rows' ID column, not from GameID.
                Assert.Equal(new[] { "1", "3" }, list.Item.Select(i => i.Name));
                Assert.Equal(101, list.Item[0].Game.ID);
                Assert.Equal("一区,二区", Ui.Text(list.Item[0], "lab_Area"));
                Assert.Equal(new[] { "127.11.1.0 255.255.255.0", "127.11.2.0 255.255.0.0" }, list.Item[0].Area[0].ServerModel.Select(s => s.IP + " " + s.Mask));
                Assert.Equal(101, list.Item[0].Area[1].GItem.ID);
                // The last item added ends up as the selected one.
                Assert.Same(list.Item[1], list.SelectItem);
            });
        }
    }
}
