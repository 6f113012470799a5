/*
 * Modal dialog that hosts a browser showing a member web page, reached by logging in through an
 * address that carries the current user's credentials encoded by En.EnText. Flag picks the page: 0
 * opens the add-game page, any other value opens the area page for an existing game. The caller
 * must set Flag, and when editing also Item, Area and UGID, before the form loads, since Game_Load
 * reads them once to build the address. OK runs the page's subjectGame script and closes with OK;
 * Cancel closes with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QuadeZo.Function;
using QuadeZo.Model;
using QuadeZo.Static;
using QuadeZo.Web;
using System.Threading;

namespace QuadeZo
{
    /// <summary>
    /// 添加游戏
    /// </summary>
    public partial class Game : Form
    {
        /// <summary>
        /// Read only when Flag is nonzero: ID is sent as gid and Name as gname.
        /// </summary>
        public GameModel Item = new GameModel();
        public AreaModel Area = new AreaModel();
        /// <summary>
        /// Passed verbatim as ugid; it stays empty unless the caller sets it.
        /// </summary>
        public string UGID = "";
        /// <summary>
        /// 加密
        /// </summary>
        private Encrype En = new Encrype();
        /// <summary>
        /// 用于标识进入添加游戏还是个人游戏之后修改信息
        /// </summary>
        public int Flag = 0;

        public Game()
        {
            InitializeComponent();
            this.Icon = QuadeZo.Properties.Resources.logo48;
        }

        private void Game_Load(object sender, EventArgs e)
        {

            WB_MyGame.ContextMenuStrip = null;
            WB_MyGame.IsWebBrowserContextMenuEnabled = false;
            WB_MyGame.WebBrowserShortcutsEnabled = false;
            lab_Show.Visible = false;
            if (Flag == 0)
            {//不带参数表示进入添加游戏模式
                // Name and password are joined as name|password before encoding, and the target
                // page is URL-encoded so its own ? and & stay inside the url parameter.
                string S = Const.URL_Main + "/Member/login.aspx?e=" + En.EnText(Local.User.UserName + "|" + Local.User.Password) + "&url="
                    + UrlEncode.UrlToEncode("../Dialog/AddGame.aspx?class=10010001&client=1");
                WB_MyGame.Navigate(S);
            }
            else
            {//带参数表示从个人游戏中进入修改游戏信息
                // Area.Name and Item.Name are encoded once inside the inner address, and the whole
                // inner address is encoded again, so their special characters survive two rounds
                // of decoding.
                string S = Const.URL_Main + "/Member/login.aspx?e=" + En.EnText(Local.User.UserName + "|" + Local.User.Password) + "&url="
                    + UrlEncode.UrlToEncode("../Dialog/GameAreaServer.aspx?gid=" + Item.ID.ToString() + "&ugid=" + UGID + "&areaname="
                    + UrlEncode.UrlToEncode(Area.Name) + "&areaid=" + Area.ID.ToString() + "&gname=" + UrlEncode.UrlToEncode(Item.Name) + "&client=1");
                WB_MyGame.Navigate(S);
                lab_Show.Visible = true;
            }
        }

        private void WB_MyGame_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {

        }
        private void but_OK_Click(object sender, EventArgs e)
        {
            // If no page has loaded yet, OK does nothing and the dialog stays open.
            if (WB_MyGame.Document == null) return;
            WB_MyGame.Document.InvokeScript("subjectGame");
            // Holds the UI thread for 2000 ms after the script call; setting DialogResult then
            // closes the modal form.
            Thread.Sleep(2000);
            this.DialogResult = DialogResult.OK;
        }
        private void but_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
