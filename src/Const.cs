/*
 * Holds compile-time string constants shared across the client: the version label, web page and
 * web service addresses, update-check locations, notice download and local save paths, fixed
 * public login values and a control identifier. Because they are const, each value is copied into
 * callers at build time, so changing one means rebuilding every assembly that reads it. The two
 * local save paths begin with a backslash, so they join onto a directory path that has no trailing
 * separator. Error searches exception messages for FNSDLL to decide whether to re-register a
 * control.
 */
using System;

namespace QuadeZo
{
    /// <summary>
    /// Static values only, no state; S_Edition ends with a slash and S_Edition_Place has none, so
    /// concatenating them in that order gives a complete address.
    /// </summary>
    public class Const
    {
        /// <summary>
        /// 客户端版本
        /// </summary>
        public const string Version = "V1.1";
        /// <summary>
        /// QQ链接
        /// </summary>
        public const string QQ_URL = "tencent://Message/?Menu=YES&Uin=10000";
        /// <summary>
        /// 广告URL
        /// </summary>
        public const string URL_Advertising = "http://client.gameaccel.example/Client/AdvertisingLogin.aspx";
        /// <summary>
        /// 客户端获取外网IP URL
        /// 因为有些用户外网IP对其连接订单无效
        /// </summary>
        public const string URL_SerIP = "http://client.gameaccel.example/Client/GetIp.aspx";
        /// <summary>
        /// 广告手动登陆随IP而定
        /// </summary>
        public const string STR_PUB_UserName = "PUBLIC_USER_PLACEHOLDER";
        /// <summary>
        /// 广告手动登陆随IP而定
        /// </summary>
        public const string STR_PUB_Password = "PUBLIC_PASSWORD_PLACEHOLDER";
        /// <summary>
        /// 立即申请URL
        /// </summary>
        public const string URL_Register = "http://www.gameaccel.example/Member/Register.aspx";
        /// <summary>
        /// 忘记密码URL
        /// </summary>
        public const string URL_GetPassword = "http://www.gameaccel.example/Member/GetPassword.aspx";
        /// <summary>
        /// 公共主URL
        /// </summary>
        public const string URL_Main = "http://www.gameaccel.example";
        /// <summary>
        /// 登陆页面
        /// </summary>
        public const string URL_Login = "http://client.gameaccel.example/Client/UserLogin.aspx";
        /// <summary>
        /// 登陆服务
        /// </summary>
        public const string URL_Login_Service = "http://client.gameaccel.example/Client/WebS/Login.asmx";
        /// <summary>
        /// 游戏服务
        /// </summary>
        public const string URL_UserGame = "http://client.gameaccel.example/Client/WebS/UserGame.asmx";
        /// <summary>
        /// 公共服务
        /// </summary>
        public const string URL_Server = "http://client.gameaccel.example/Client/WebS/Server.asmx";

        /// <summary>
        /// 版本检测URL
        /// </summary>
        public const string S_Edition = "http://client.gameaccel.example/Update/";
        /// <summary>
        /// 版本检测文件URL
        /// </summary>
        public const string S_Edition_Place = "Version.txt";
        /// <summary>
        /// 版本检测保存文件URL
        /// </summary>
        public const string S_Edition_FileName = "\\Update\\Version.dll";

        /// <summary>
        /// GongGao.txt，用于下载，本地保存在update文件夹
        /// </summary>
        public const string GongGao = "http://notice.example/gonggao/gonggao.txt";
        /// <summary>
        /// 公告本地保存
        /// </summary>
        public const string GongGao_Save = "\\update\\GongGao.txt";
        /// <summary>
        /// Filter中定义的控件名称
        /// </summary>
        public const string FNSDLL = "{A9CE3D05-2432-4D94-86A0-FCB014674248}";

    }
}
