/*
 * Plain holder for one version entry: a name, a size, an MD5 string, an Up flag and a download
 * URL, exposed through pass-through properties.
 */
namespace QuadeZo
{
    class VersionModel
    {
        /// <summary>
        /// Fields start as empty strings, 0 and false rather than null, so a freshly created
        /// instance can be read without null checks.
        /// </summary>
        private string _Name = "";
        private int _Size = 0;
        private string _MD5 = "";
        private bool _Up = false;
        private string _DownUrl = "";
        #region 实体
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }
        public int Size
        {
            get
            {
                return _Size;
            }
            set
            {
                _Size = value;
            }
        }
        public string MD5
        {
            get
            {
                return _MD5;
            }
            set
            {
                _MD5 = value;
            }
        }
        public bool Up
        {
            get
            {
                return _Up;
            }
            set
            {
                _Up = value;
            }
        }
        public string DownUrl
        {
            get
            {
                return _DownUrl;
            }
            set
            {
                _DownUrl = value;
            }
        }
        #endregion
    }
}
