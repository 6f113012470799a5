/*
 * Data holder for one game area: its ID, name, owning game and server list. GItem and ServerModel
 * start as a new GameModel and an empty list, so neither is null unless a caller sets it to null.
 */
using System.Collections.Generic;

namespace QuadeZo.Model
{
    /// <summary>
    /// 游戏区
    /// </summary>
    public class AreaModel
    {
        private int _ID;
        private string _Name;
        private GameModel _GItem = new GameModel();
        private List<GServerModel> _ServerModel = new List<GServerModel>();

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
        /// <summary>
        /// 所属游戏
        /// </summary>
        public GameModel GItem
        {
            set { _GItem = value; }
            get { return _GItem; }
        }
        /// <summary>
        /// 区的服务器
        /// </summary>
        public List<GServerModel> ServerModel
        {
            set { _ServerModel = value; }
            get { return _ServerModel; }
        }
    }
}
