namespace QuadeZo.Model
{
    /// <summary>
    /// 用户所在网络
    /// </summary>
    public class SerIPModel
    {
        private string _Name = "";
        private string _Link = "";
        /// <summary>
        /// 网络名称
        /// </summary>
        public string Name
        {
            set { _Name = value; }
            get { return _Name; }
        }
        /// <summary>
        /// 线路代号，5 为全部线路
        /// </summary>
        public string Link
        {
            set { _Link = value; }
            get { return _Link; }
        }
    }
}
