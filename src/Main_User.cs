/*
 * Refreshes the account state from the web service. but_Refresh_Click starts UThread on
 * SThreadProcLogin, which runs ULogin off the UI thread and hands its result code to SetUser.
 * ULogin overwrites the fields of Local.User, which SetUser then copies into the labels with the
 * same rules Main_Load uses.
 */
using System;
using System.Windows.Forms;
using System.Web.Services;
using QuadeZo.Function;
using QuadeZo.SServer;
using QuadeZo.Properties;
using QuadeZo.Static;
using QuadeZo.Model;
using System.Threading;

namespace QuadeZo
{
    /// <summary>
    /// 用户登陆
    /// </summary>
    public partial class Main : Form
    {
        /// <summary>
        /// 登陆委托
        /// </summary>
        /// <param name="Values"></param>
        delegate void SUserLoginCallback(int Value);
        private SUserLoginCallback SLoginCallBack;
        /// <summary>
        /// 登陆线程
        /// </summary>
        Thread UThread = null;
        
        /// <summary>
        /// 用户登陆
        /// </summary>
        /// <returns>1：验证出错；2：验证失败；3：需要修改密码；4：成功</returns>
        private int ULogin()
        {
            Server MServer = new Server();
            MySoapHeader Header = new MySoapHeader();
            MServer.Url = "http://client.service.example/Client/WebS/Server.asmx";
            Header.UserName = En.EnText("SOAP_USER");
            Header.PassWord = En.EnText("SOAP_PASSWORD");
            MServer.MySoapHeaderValue = Header;
            string md;
            string r = "";
            string[] rt;
            try
            {
                md = MServer.GetLogin(En.EnText(Local.User.UserName), En.EnText(Local.User.Password));
                // The reply holds two parts split by '%': the second goes to Fun.NetSet, the first
                // is decrypted into the user record.
                string[] md1 = md.Split('%');
                Fun.NetSet(md1[1]);
                r = En.DeText(md1[0]);
            }
            catch (Exception)
            {
                // Any exception, including a reply without a second part, returns 1 and leaves
                // Local.User unchanged.
                return 1;
            }
            // An empty decrypted record returns 2.
            if (r == "")
            {
                return 2;
            }
            // rt[0] is not used; fields 1 to 7 are required, and a shorter record throws outside
            // the try.
            rt = r.Split('%');
            Local.User.Day = rt[1];
            Local.User.Type = rt[2];
            Local.User.TypeName = rt[3];
            Local.User.Appe = rt[4];
            Local.User.Place = rt[5];
            Local.User.Pause = rt[6];
            Local.User.IsPass = rt[7];
            // Fields are already updated when 3 is returned.
            if (Local.User.IsPass != "1")
                return 3;
            return 4;
        }

        /// <summary>
        /// 多线程登陆
        /// </summary>
        private void SThreadProcLogin()
        {
            this.Invoke(SLoginCallBack, new object[] { ULogin() });
        }

        /// <summary>
        /// 查询用户窗体设置
        /// </summary>
        /// <param name="Values"></param>
        private void SetUser(int Values)
        {
            // Only code 2 shows a message; codes 1, 3 and 4 refresh the labels silently.
            switch (Values)
            {
                case 2:
                    MessageBoxShow.Message("密码已修改请重新登陆！");
                    break;
            }
            lab_UserName.Text = Local.User.UserName;
            lab_Type.Text = Local.User.TypeName;
            if (Local.User.Type == "1")
            {
                lab_Day.Text = "永久";
            }
            else
            {
                // Same rule as on load: a non-numeric Day throws, a negative one shows as 0.
                int day = int.Parse(Local.User.Day);
                if (day >= 0) lab_Day.Text = Local.User.Day;
                else lab_Day.Text = "0";
            }
            if (Local.User.Type == "3")
            {
                pic_VIP.Visible = true;
                pic_VIP.Image = Resources.VIP;
                lab_Vip.Text = "VIP状态";
            }
            else
            {
                pic_VIP.Visible = false;
                pic_VIP.Image = Resources.NOVIP;
                lab_Vip.Text = "充值为VIP用户";
            }
            lab_LocalIP.Text = Local.SerIP.Name;
        }
    }
}
