/*
 * Registers FNS.dll from Local.Path with regsvr32 when its class ID is missing from
 * HKEY_CLASSES_ROOT\CLSID.
 */
using System.Diagnostics;
using Microsoft.Win32;
using QuadeZo.Static;

namespace QuadeZo.Function
{
    /// <summary>
    /// 注册FNS控件
    /// </summary>
    public static class Regsvr
    {
        /// <summary>
        /// 控件未注册时注册
        /// </summary>
        public static void RegsvrDll()
        {
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey("CLSID\\" + Const.FNSDLL))
            {
                if (key == null) RegsvrDllForce();
            }
        }

        /// <summary>
        /// 强制注册
        /// </summary>
        public static void RegsvrDllForce()
        {
            // /s suppresses regsvr32's message boxes. Waiting for exit means the registration
            // attempt is finished before the caller continues.
            Process p = Process.Start("regsvr32.exe", "/s \"" + Local.Path + "\\FNS.dll\"");
            p.WaitForExit();
            p.Close();
        }
    }
}
