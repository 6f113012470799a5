using System.Data;
using QuadeZo.Model;

namespace QuadeZo.Static
{
    /// <summary>
    /// 全局数据
    /// </summary>
    public static class Local
    {
        /// <summary>
        /// 程序启动目录
        /// </summary>
        public static string Path = "";
        /// <summary>
        /// 当前用户
        /// </summary>
        public static UserModel User = new UserModel();
        /// <summary>
        /// 加速节点列表
        /// </summary>
        public static DataSet Node = null;
        /// <summary>
        /// 用户游戏列表
        /// </summary>
        public static DataSet MyGameDs = null;
        /// <summary>
        /// 用户所在网络
        /// </summary>
        public static SerIPModel SerIP = new SerIPModel();
        /// <summary>
        /// 拨号连接分配到的IP
        /// </summary>
        public static string MyIp = "";
    }
}
