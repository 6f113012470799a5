/*
 * Splits a "network|line" string into Local.SerIP.Name and Link: "A|2" gives "A" and "2", and text
 * without '|' leaves Link empty.
 */
using QuadeZo.Static;

namespace QuadeZo.Function
{
    public static class Fun
    {
        /// <summary>
        /// 设置用户所在网络，格式：网络名称|线路代号
        /// </summary>
        public static void NetSet(string Net)
        {
            string[] s = Net.Split('|');
            Local.SerIP.Name = s[0];
            Local.SerIP.Link = s.Length > 1 ? s[1] : "";
        }
    }
}
