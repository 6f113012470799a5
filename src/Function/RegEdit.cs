/*
 * Reads and writes string values under HKEY_LOCAL_MACHINE.
 */
using Microsoft.Win32;

namespace QuadeZo.Function
{
    /// <summary>
    /// 读写 HKEY_LOCAL_MACHINE
    /// </summary>
    public class RegEdit
    {
        /// <summary>
        /// 读取，不存在返回空串
        /// </summary>
        public string ReadRegKey(string SubKey, string Name)
        {
            // OpenSubKey opens the key read-only and gives null for a missing key, which becomes
            // "".
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SubKey))
            {
                if (key == null) return "";
                object v = key.GetValue(Name);
                return v == null ? "" : v.ToString();
            }
        }

        public void WriteRegKey(string SubKey, string Name, string Value)
        {
            // CreateSubKey opens the key for writing, creating it and any missing parents; the
            // string is stored as REG_SZ, and access errors are not caught.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(SubKey))
            {
                key.SetValue(Name, Value);
            }
        }
    }
}
