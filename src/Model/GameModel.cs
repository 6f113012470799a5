/*
 * Plain data holder for one game: integer ID, Parent, Detail and Class, text Code, Name, Rem and
 * Message, and an Image. Each property only reads or writes its backing field with no checks, so
 * strings and the image stay null and integers stay 0 until set. Game reads ID and Name to build
 * its edit-page address.
 */
using System.Drawing;

namespace QuadeZo.Model
{
    public class GameModel
    {
        private int _ID;
        private int _Parent;
        private int _Detail;
        private int _Class;
        private string _Code;
        private string _Name;
        private string _Rem;
        private string _Message;
        /// <summary>
        /// 需要保存入数据库的图片只是图片ID
        /// </summary>
        private Image _GameImage;

        /// <summary>
        /// Defaults to 0; Game sends this as gid, so an unset model produces gid=0.
        /// </summary>
        public int ID
        {
            set { _ID = value; }
            get { return _ID; }
        }
        public int Parent
        {
            set { _Parent = value; }
            get { return _Parent; }
        }
        public int Detail
        {
            set { _Detail = value; }
            get { return _Detail; }
        }
        public int Class
        {
            set { _Class = value; }
            get { return _Class; }
        }
        public string Code
        {
            set { _Code = value; }
            get { return _Code; }
        }
        public string Name
        {
            set { _Name = value; }
            get { return _Name; }
        }
        public string Rem
        {
            set { _Rem = value; }
            get { return _Rem; }
        }
        public string Message
        {
            set { _Message = value; }
            get { return _Message; }
        }
        /// <summary>
        /// Stores a reference to the given Image; the model never disposes it, so whoever creates
        /// or replaces the image is responsible for freeing it.
        /// </summary>
        public Image GameImage
        {
            set { _GameImage = value; }
            get { return _GameImage; }
        }
    }
}
