/*
 * Holds a server IP and mask as strings; both start empty rather than null.
 */
namespace QuadeZo.Model
{
    /// <summary>
    /// 游戏服务器IP与掩码
    /// </summary>
    public class GServerModel
    {
        private string _IP = "";
        private string _Mask = "";

        public string IP
        {
            set { _IP = value; }
            get { return _IP; }
        }
        public string Mask
        {
            set { _Mask = value; }
            get { return _Mask; }
        }
    }
}
