// 替身：界面皮肤库 Sunisoft.IrisSkin 的简单替身（并非原库），只保存 SkinFile，不改变任何界面。
namespace Sunisoft.IrisSkin
{
    public class SkinEngine
    {
        private string _SkinFile = "";
        public string SkinFile
        {
            get { return _SkinFile; }
            // Only stores the path; the real IrisSkin engine loads and applies the skin file.
            set { _SkinFile = value; }
        }
    }
}
