/*
 * Plain holder for an integer ID, a Code and a Name, with no checks, so the strings stay null and
 * ID stays 0 until set.
 */
namespace QuadeZo.Model
{
    public class LinkModel
    {
        private int _ID;
        public int ID
        {
            set { _ID = value; }
            get { return _ID; }
        }
        private string _Code;
        public string Code
        {
            set { _Code = value; }
            get { return _Code; }
        }
        private string _Name;
        public string Name
        {
            set { _Name = value; }
            get { return _Name; }
        }
    }
}
