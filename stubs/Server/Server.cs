// 替身：网络服务 Server.asmx（登录、用户游戏、节点、删除游戏）与更新目录 Update/ 的替身（并非真正的服务器）。
// HttpListener 监听 http://*:端口/，客户端经 http_proxy 访问，代码里的主机名保持原样。
// 用法：mono Server.exe 端口 [数据文件] [更新目录]
using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;
using CompressDataSet;
using QuadeZo.Function;

namespace QuadeZo.StubServer
{
    public class Server
    {
        private const string Ns = "http://tempuri.org/";
        private readonly HttpListener Listener = new HttpListener();
        private readonly DataSet Data = new DataSet();
        private readonly string UpdateDir;
        private readonly Encrype En = new Encrype();
        private string Net = "";

        public Server(int Port, string DataFile, string UpdateDir)
        {
            this.UpdateDir = UpdateDir;
            Directory.CreateDirectory(UpdateDir);
            Load(DataFile);
            Listener.Prefixes.Add("http://*:" + Port + "/");
        }

        public static void Main(string[] args)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            Server s = new Server(int.Parse(args[0]), args.Length > 1 ? args[1] : Path.Combine(dir, "Data.txt"), args.Length > 2 ? args[2] : Path.Combine(dir, "Update"));
            s.Start();
            Console.WriteLine("Server stand-in listening on port " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            Listener.Start();
            Thread t = new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext c;
                    try { c = Listener.GetContext(); }
                    catch (Exception) { return; }
                    try { Handle(c); }
                    catch (Exception) { }
                }
            });
            t.IsBackground = true;
            t.Start();
        }

        public void Stop()
        {
            Listener.Close();
        }

        #region 数据
        private void Load(string DataFile)
        {
            DataTable dt = null;
            foreach (string line in File.ReadAllLines(DataFile, Encoding.UTF8))
            {
                if (line.Trim() == "" || line.StartsWith("#")) continue;
                if (line.StartsWith("["))
                {
                    dt = Data.Tables.Add(line.Trim('[', ']'));
                }
                else if (dt.TableName == "Net")
                {
                    Net = line;
                }
                else if (dt.Columns.Count == 0)
                {
                    foreach (string c in line.Split(';'))
                        dt.Columns.Add(c, c == "ID" || c == "GameID" || c == "IsVip" ? typeof(int) : typeof(string));
                    if (dt.TableName == "UserGame") dt.Columns.Add("Image", typeof(byte[]));
                }
                else
                {
                    DataRow row = dt.NewRow();
                    string[] v = line.Split(';');
                    for (int i = 0; i < v.Length; i++) row[i] = v[i];
                    dt.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// 表的副本（不含 UserName 列），DataSetSurrogate、BinaryFormatter 之后 GZip 压缩
        /// </summary>
        private static byte[] Pack(params DataTable[] Tables)
        {
            DataSet ds = new DataSet();
            foreach (DataTable t in Tables)
            {
                if (t.Columns.Contains("UserName")) t.Columns.Remove("UserName");
                ds.Tables.Add(t);
            }
            MemoryStream ms = new MemoryStream();
            using (GZipStream gz = new GZipStream(ms, CompressionMode.Compress))
            {
                new BinaryFormatter().Serialize(gz, new DataSetSurrogate(ds));
            }
            return ms.ToArray();
        }

        private static string Quote(string s)
        {
            return "'" + s.Replace("'", "''") + "'";
        }
        #endregion

        #region 服务方法
        private string GetLogin(string UserName, string PassWord)
        {
            string user = En.DeText(UserName);
            DataRow[] r = Data.Tables["Users"].Select("UserName=" + Quote(user) + " and PassWord=" + Quote(En.DeText(PassWord)));
            if (user == "" || r.Length == 0) return "%" + Net;
            DataRow u = r[0];
            string token = string.Join("%", new string[] { user, (string)u["Day"], (string)u["Type"], (string)u["TypeName"], (string)u["Appe"], (string)u["Place"], (string)u["Pause"], (string)u["IsPass"] });
            return En.EnText(token) + "%" + Net;
        }

        private byte[] GetUserGameByte(string UserName)
        {
            DataTable game = Data.Tables["UserGame"].Clone();
            DataTable area = Data.Tables["UserGameArea"].Clone();
            foreach (DataRow g in Data.Tables["UserGame"].Select("UserName=" + Quote(En.DeText(UserName))))
            {
                game.ImportRow(g);
                foreach (DataRow a in Data.Tables["UserGameArea"].Select("ID=" + g["ID"])) area.ImportRow(a);
            }
            return Pack(game, area);
        }

        private byte[] GetS_NodeByte()
        {
            return Pack(Data.Tables["Node"].Copy());
        }

        private bool DeleteGame(string UserName, int GameID)
        {
            DataRow[] r = Data.Tables["UserGame"].Select("UserName=" + Quote(En.DeText(UserName)) + " and GameID=" + GameID);
            foreach (DataRow g in r)
            {
                foreach (DataRow a in Data.Tables["UserGameArea"].Select("ID=" + g["ID"])) a.Delete();
                g.Delete();
            }
            Data.AcceptChanges();
            return r.Length > 0;
        }
        #endregion

        #region HTTP
        private void Handle(HttpListenerContext c)
        {
            string path = c.Request.Url.AbsolutePath;
            byte[] body;
            if (c.Request.HttpMethod == "GET" && path.EndsWith("/Update/Version.txt"))
            {
                body = Encoding.GetEncoding("GB2312").GetBytes(Version());
                c.Response.ContentType = "text/plain";
            }
            else if (c.Request.HttpMethod == "POST" && path.EndsWith("/Client/WebS/Server.asmx"))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(c.Request.InputStream);
                string result;
                lock (Data)
                {
                    result = Soap(doc, (c.Request.Headers["SOAPAction"] ?? "").Trim('"'));
                }
                if (result == null) c.Response.StatusCode = 500;
                body = Encoding.UTF8.GetBytes(Envelope(result == null
                    ? "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>bad request</faultstring></soap:Fault>" : result));
                c.Response.ContentType = "text/xml; charset=utf-8";
            }
            else
            {
                c.Response.StatusCode = 404;
                body = new byte[0];
            }
            c.Response.ContentLength64 = body.Length;
            c.Response.OutputStream.Write(body, 0, body.Length);
            c.Response.Close();
        }

        /// <summary>
        /// 按 SOAPAction 调用，返回应答 Body 的内容；没有 SOAP 头或方法不对返回 null
        /// </summary>
        private string Soap(XmlDocument doc, string Action)
        {
            if (doc.GetElementsByTagName("MySoapHeader", Ns).Count == 0) return null;
            string method = Action.StartsWith(Ns) ? Action.Substring(Ns.Length) : "";
            XmlElement call = (XmlElement)doc.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0].FirstChild;
            Func<string, string> arg = n => { XmlNodeList l = call.GetElementsByTagName(n, Ns); return l.Count > 0 ? l[0].InnerText : ""; };
            string value;
            switch (method)
            {
                case "GetLogin": value = System.Security.SecurityElement.Escape(GetLogin(arg("UserName"), arg("PassWord"))); break;
                case "GetUserGameByte": value = Convert.ToBase64String(GetUserGameByte(arg("UserName"))); break;
                case "GetS_NodeByte": value = Convert.ToBase64String(GetS_NodeByte()); break;
                case "DeleteGame": value = DeleteGame(arg("UserName"), int.Parse(arg("GameID"))) ? "true" : "false"; break;
                default: return null;
            }
            return "<" + method + "Response xmlns=\"" + Ns + "\"><" + method + "Result>" + value + "</" + method + "Result></" + method + "Response>";
        }

        private static string Envelope(string Body)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><soap:Body>"
                + Body + "</soap:Body></soap:Envelope>";
        }

        /// <summary>
        /// Version.txt：更新目录中每个文件一行 Name;Size;MD5
        /// </summary>
        private string Version()
        {
            StringBuilder sb = new StringBuilder();
            foreach (string f in Directory.GetFiles(UpdateDir))
            {
                byte[] b = File.ReadAllBytes(f);
                string md5 = BitConverter.ToString(MD5.Create().ComputeHash(b)).Replace("-", "");
                sb.Append(Path.GetFileName(f) + ";" + b.Length + ";" + md5 + "\r\n");
            }
            return sb.ToString();
        }
        #endregion
    }
}
