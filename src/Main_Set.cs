/*
 * Handles the menu items by opening Internet Explorer on the member login page. Each link carries
 * the username and password joined by '|' and encrypted with En, followed by a target page; the
 * top-up, guestbook and help targets pass through UrlEncode.UrlToEncode, while the two home
 * targets are appended as they are. TS_TopUp_Click is also reused by the VIP link, the tray
 * balloon and the edition switch, which call it with null arguments.
 */
using System;
using System.Windows.Forms;
using QuadeZo.Function;
using QuadeZo.Static;
using QuadeZo.Properties;
using QuadeZo.Web;

namespace QuadeZo
{
    /// <summary>
    /// 菜单部分
    /// </summary>
    public partial class Main : Form
    {

        /// <summary>
        /// 设置菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TS_Set_Click(object sender, EventArgs e)
        {
            // Modal; settings "6" and "7" are read again on each use in SetAutoNode and
            // Main_FormClosing, so changes made here apply without a restart.
            FrmSet Set = new FrmSet();
            Set.ShowDialog();
        }

        /// <summary>
        /// 登陆369
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TS_Main_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process proc = new System.Diagnostics.Process();
            proc.StartInfo.FileName = "IEXPLORE.EXE";
            // The target is relative to the login page's folder, one level up.
            proc.StartInfo.Arguments = "http://www.service.example/Member/login.aspx?e=" + En.EnText(Local.User.UserName+"|"+Local.User.Password) + "&url=../Default.aspx";
            proc.Start();
        }
        /// <summary>
        /// 我的369菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TS_My369_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process proc = new System.Diagnostics.Process();
            proc.StartInfo.FileName = "IEXPLORE.EXE";
            // Same login link as TS_Main_Click, but the target stays in the login page's own
            // folder.
            proc.StartInfo.Arguments = "http://www.service.example/Member/login.aspx?e=" + En.EnText(Local.User.UserName + "|" + Local.User.Password) + "&url=Default.aspx";
            proc.Start();
        }

        /// <summary>
        /// 充值菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TS_TopUp_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process proc = new System.Diagnostics.Process();
            proc.StartInfo.FileName = "IEXPLORE.EXE";
            // Credentials are encrypted again on every click from the current Local.User values.
            proc.StartInfo.Arguments = "http://www.service.example/Member/login.aspx?e=" + En.EnText(Local.User.UserName + "|" + Local.User.Password) + "&url=" + UrlEncode.UrlToEncode("Recharge/Default.aspx");
            proc.Start();
        }

        /// <summary>
        /// 留言菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TS_Guestbook_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process proc = new System.Diagnostics.Process();
            proc.StartInfo.FileName = "IEXPLORE.EXE";
            // Guestbook target, encoded like the top-up target.
            proc.StartInfo.Arguments = "http://www.service.example/Member/login.aspx?e=" + En.EnText(Local.User.UserName + "|" + Local.User.Password) + "&url=" + UrlEncode.UrlToEncode("../Guestbook.aspx");
            proc.Start();
        }

        /// <summary>
        /// 帮助菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TS_Help_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process proc = new System.Diagnostics.Process();
            proc.StartInfo.FileName = "IEXPLORE.EXE";
            // Help target, encoded the same way.
            proc.StartInfo.Arguments = "http://www.service.example/Member/login.aspx?e=" + En.EnText(Local.User.UserName + "|" + Local.User.Password) + "&url=" + UrlEncode.UrlToEncode("../NewbieGuide.aspx");
            proc.Start();
        }

       
    }
}
