/*
 * Loads the user's game list from the web service into MyGame and handles adding, editing and
 * deleting games. GetUserGame runs on GThread: it fetches a compressed byte array, decompresses
 * it, deserializes a DataSetSurrogate and stores the result in Local.MyGameDs; SThreadProcGame
 * hands that to SetGame on the UI thread. SetGame builds one list item per UserGame row of the
 * current edition, with areas and server IP/mask pairs from UserGameArea. Every dialog that
 * changes games on the server ends by starting the same reload thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Data;
using System.Runtime.Serialization.Formatters.Binary;
using QuadeZo.Function;
using QuadeZo.Model;
using QuadeZo.SServer;
using QuadeZo.Properties;
using QuadeZo.Static;
using CompressDataSet;
using QuadeZo.Controls.List;

namespace QuadeZo
{
    /// <summary>
    /// 游戏部分
    /// </summary>
    public partial class Main : Form
    {
        /// <summary>
        /// 委托更新
        /// </summary>
        /// <param name="values"></param>
        delegate void SetGameCallback(DataSet ds);
        /// <summary>
        /// Set again before every GThread start, because SThreadProcGame invokes the field.
        /// </summary>
        private SetGameCallback GameAdd;
        /// <summary>
        /// 线程创建添加
        /// </summary>
        Thread GThread = null;
        /// <summary>
        /// 获取DataSet
        /// </summary>       
        private DataSet GetUserGame()
        {
            Server MServer = new Server();
            MySoapHeader Header = new MySoapHeader();           
            MServer.Url = "http://client.service.example/Client/WebS/Server.asmx";
            Header.UserName = En.EnText("SOAP_USER");
            Header.PassWord = En.EnText("SOAP_PASSWORD");
            MServer.MySoapHeaderValue = Header;
            try
            {
                // The username is encrypted with En before it is sent.
                byte[] bt = MServer.GetUserGameByte(En.EnText(Local.User.UserName));
                byte[] ds = (new Compress()).DeCompressToBytes(bt);
                BinaryFormatter bFormmater = new BinaryFormatter();
                // The binder must be set before Deserialize so the surrogate types resolve.
                bFormmater.Binder = new SurrogateBinder();
                // The as-cast yields null for any other type; ConvertToDataSet then throws and the
                // catch returns null.
                DataSetSurrogate ds1 = bFormmater.Deserialize(new System.IO.MemoryStream(ds)) as DataSetSurrogate;
                // Local.MyGameDs is replaced only after every step has succeeded, so a failure
                // keeps the previous data.
                Local.MyGameDs = ds1.ConvertToDataSet();
            }
            catch { return null; }
            return Local.MyGameDs;
        }
        /// <summary>
        /// 多线程游戏添加
        /// </summary>
        private void SThreadProcGame()
        {
            this.Invoke(GameAdd, new object[] { GetUserGame() });
        }
        /// <summary>
        /// 界面加载游戏
        /// </summary>
        /// <param name="ds"></param>
        private void SetGame(DataSet ds)
        {
            // The loading message is cleared before the null test, so it disappears even when
            // loading failed; a null set leaves the old list as it was.
            MyGame.ShowMess = "";
            if (ds == null) return;
            int Ver2 = 0;
            if (Ver) Ver2 = 1;
            // The list is cleared before the empty test, so a set with no rows leaves an empty
            // list.
            MyGame.Clear();
            if (ds.Tables["UserGame"].Rows.Count == 0) return;           
            Images img = new Images();
            // Keeps only rows of the current edition: IsVip=0 when Ver is false, IsVip=1 when
            // true.
            DataRow[] dr = ds.Tables["UserGame"].Select("IsVip="+Ver2.ToString());
            for (int i = 0; i < dr.Length; i++)
            {
                DataRow dr1 = dr[i];
                int ID = 0;
                GameModel item = new GameModel();
                List<AreaModel> cidItem = new List<AreaModel>();
                // ID is the UserGame row key that links to UserGameArea; GameID is the game
                // itself.
                ID = int.Parse(dr1["ID"].ToString());
                item.ID = int.Parse(dr1["GameID"].ToString());
                item.Name = dr1["Name"].ToString();
                item.Code = dr1["Code"].ToString();
                if (dr1["Image"] != System.DBNull.Value)  item.GameImage = img.ByteToImage((byte[])dr1["Image"]);
                DataRow[] dr2 = ds.Tables["UserGameArea"].Select("ID=" + dr1["ID"]);
                for (int j = 0; j < dr2.Length; j++)
                {
                    DataRow dr3 = dr2[j];
                    AreaModel cId = new AreaModel();
                    cId.ID = int.Parse(dr3["ID"].ToString());
                    cId.Name = dr3["AreaName"].ToString();
                    cId.GItem.ID = int.Parse(dr3["GameID"].ToString());
                    cId.GItem.Name = dr3["Name"].ToString();
                    string IPMask = dr3["IPMask"].ToString();
                    string[] ServerModel = IPMask.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var p1 in ServerModel)
                    {
                        GServerModel m = new GServerModel();
                        // Each piece must contain a colon, otherwise p2[1] throws.
                        string[] p2 = p1.Split(':');
                        m.IP = p2[0];
                        m.Mask = p2[1];
                        cId.ServerModel.Add(m);
                    }
                    cidItem.Add(cId);
                }
                MyGame.AddItem(ID, item, cidItem);
            }
            // The last item is selected, which is the one MyGame_Area_Click edits after an add.
            if (MyGame.Item.Count > 0) MyGame.SelectIndex = MyGame.Item.Count - 1;
            // AddGame is cleared before the dialog opens, so the reload that dialog starts does
            // not open it again.
            if (AddGame)
            {
                AddGame = !AddGame;
                MyGame_Area_Click();
            }
        }
        
        /// <summary>
        /// 添加游戏标志，更新完毕添加游戏
        /// </summary>
        private bool AddGame = false;
        /// <summary>
        /// 游戏添加
        /// </summary>
        private void MyGame_Add_Click()
        {
            Game FrmGame = new Game();
            // Flag 0 opens the dialog for a new game; MyGame_Area_Click uses 1 to edit.
            FrmGame.Flag = 0;
            if (FrmGame.ShowDialog() == DialogResult.OK)
            {
                AddGame = true;
                MyGame.ShowMess="更新游戏列表...";
                GThread = new Thread(new ThreadStart(SThreadProcGame));
                GameAdd = new SetGameCallback(SetGame);
                GThread.IsBackground = true;
                GThread.Start();
            }
        }
        /// <summary>
        /// 修改游戏加速服务器
        /// </summary>
        private void MyGame_Area_Click()
        {
            Game FrmGame = new Game();
            FrmGame.Flag = 1;
            // Needs a selected item; only its first area is passed to the dialog.
            FrmGame.Item = MyGame.SelectItem.Game;
            if(MyGame.SelectItem.Area.Count>0)FrmGame.Area =MyGame.SelectItem.Area[0];
            FrmGame.UGID = MyGame.SelectItem.Name;
            if (FrmGame.ShowDialog() == DialogResult.OK)
            {
                MyGame.ShowMess = "更新游戏列表....";
                GThread = new Thread(new ThreadStart(SThreadProcGame));
                GameAdd = new SetGameCallback(SetGame);
                GThread.IsBackground = true;
                GThread.Start();
            }
        }
        /// <summary>
        /// 删除数据库游戏
        /// </summary>
        /// <param name="info"></param>
        /// <param name="Game"></param>
        /// <param name="Name"></param>
        private void MyGame_Delete_Click(MyListBoxInfo info, GameModel Game, string Name)
        {
            if (MessageBoxShow.MessageYesNo("是否删除游戏：" + Game.Name))
            {
                Server MServer = new Server();
                MySoapHeader Header = new MySoapHeader();
                MServer.Url = "http://client.service.example/Client/WebS/Server.asmx";
                Header.UserName = En.EnText("SOAP_USER");
                Header.PassWord = En.EnText("SOAP_PASSWORD");
                MServer.MySoapHeaderValue = Header;
                // Runs synchronously on the UI thread; a false result shows nothing and leaves the
                // list unchanged.
                if (MServer.DeleteGame(En.EnText(Local.User.UserName), Game.ID))
                {
                    MessageBoxShow.Message("删除成功！");
                    MyGame.ShowMess = "更新游戏列表...";
                    GThread = new Thread(new ThreadStart(SThreadProcGame));
                    GameAdd = new SetGameCallback(SetGame);
                    GThread.IsBackground = true;
                    GThread.Start();
                }
            }
        }

    }
}
