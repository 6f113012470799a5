/*
 * Data holder for a node: a numeric ID plus name, IP and URL. The strings start empty rather than
 * null, so they can be concatenated or compared without null checks.
 */
namespace QuadeZo.Model
{
    /// <summary>
    /// 加速节点
    /// </summary>
    public class NodeModel
    {
        private int _ID;
        private string _Name = "";
        private string _IP = "";
        private string _URL = "";

        public int ID
        {
            set { _ID = value; }
            get { return _ID; }
        }
        public string Name
        {
            set { _Name = value; }
            get { return _Name; }
        }
        public string IP
        {
            set { _IP = value; }
            get { return _IP; }
        }
        public string URL
        {
            set { _URL = value; }
            get { return _URL; }
        }
    }
}
