namespace QuadeZo.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("QuadeZo.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Icon logo48
        {
            get { return ((System.Drawing.Icon)(ResourceManager.GetObject("logo48"))); }
        }

        internal static System.Drawing.Bitmap VIP
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("VIP"))); }
        }

        internal static System.Drawing.Bitmap NOVIP
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("NOVIP"))); }
        }

        internal static System.Drawing.Bitmap but_Del
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("but_Del"))); }
        }

        internal static System.Drawing.Bitmap tel
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("tel"))); }
        }
    }
}
