// 替身：COM 控件 FNS.RASLink（CLSID {A9CE3D05-2432-4D94-86A0-FCB014674248}）的简单替身（并非原控件）。
// 不建立任何 VPN 条目，只把调用写入环境变量 QUADEZO_STUB_LOG 指定的替身日志。
using System;
using System.IO;

namespace FNS
{
    public class RASLink
    {
        public void Create_VPN_Connection(string sEntryName, string sServer, string sUsername, string sPassword, string sProtocol)
        {
            string log = Environment.GetEnvironmentVariable("QUADEZO_STUB_LOG");
            if (string.IsNullOrEmpty(log)) return;
            File.AppendAllText(log, "FNS Create_VPN_Connection " + sEntryName + " " + sServer + " " + sUsername + " " + sPassword + " " + sProtocol + "\n");
        }
    }
}
