/*
 * Picks the fastest node for the current mode and edition. A mode change or edition switch starts
 * AutoNodeThread on SThreadProcAutoNode, which runs AutoNode off the UI thread and hands its
 * result to SetAutoNode. AutoNode filters the first table of Local.Node, scores each candidate
 * through Ping and returns the node with the lowest score.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Data;
using QuadeZo.Function;
using QuadeZo.SServer;
using QuadeZo.Properties;
using QuadeZo.Static;
using QuadeZo.Model;

namespace QuadeZo
{
    /// <summary>
    /// 自动加速部分
    /// </summary>
    public partial class Main : Form
    {       
        /// <summary>
        /// 线程
        /// </summary>
        Thread AutoNodeThread = null;
        /// <summary>
        /// 使用线程自动选择节点委托
        /// </summary>
        /// <param name="Value">节点</param>
        delegate void BindAutoNodeCallback(NodeModel Value);
        /// <summary>
        /// 绑定数据使用线程委托
        /// </summary>
        private BindAutoNodeCallback SBindAutoNodeCallBack;
        /// <summary>
        /// 多线程绑定
        /// </summary>
        private void SThreadProcAutoNode()
        {
            this.Invoke(SBindAutoNodeCallBack, new object[] { AutoNode() });
        }
        /// <summary>
        /// 设置节点
        /// </summary>
        /// <param name="Value"></param>
        private void SetAutoNode(NodeModel Value){
            NodeItem = Value;
            if (NodeItem == null) return;
            lab_Node.Text = NodeItem.Name;
            Log.WriteLog("自动选择加速节点为：" + lab_Node.Text);
            // When setting "6" decodes to "1", the chosen node is dialled at once.
            if (En.DeText(Ini.IniReadValue("UserInfo", "6"), "Link") == "1")
            {
                but_Link_Click(null, null);
            }
        }
        /// <summary>
        /// 自动计算最合适的节点
        /// </summary>
        /// <returns></returns>
        private NodeModel AutoNode()
        {
            // Without a node list it returns null, so SetAutoNode leaves NodeItem null and the
            // label empty.
            if (Local.Node == null || Local.Node.Tables.Count == 0) return null;
            string Model="1";
            if (rbt_ModePptp.Checked) Model = rbt_ModePptp.Tag.ToString();
            if (rbt_ModeL2tp.Checked) Model = rbt_ModeL2tp.Tag.ToString();
            if (rbt_ModeSstp.Checked) Model = rbt_ModeSstp.Tag.ToString();
            DataView dt = new DataView(Local.Node.Tables[0]);
            int v = 0;
            if(Ver)v=1;
            // A Link of "5" drops the link filter, so only mode and edition are matched.
            if(Local.SerIP.Link=="5")
            {
                // like '%x%' is a substring match, so a Model of "13" matches both mode 1 and mode
                // 3.
                dt.RowFilter = "Model like '%" + Model + "%' and IsVip=" + v.ToString();
            }
            else dt.RowFilter = "Model like '%" + Model + "%' and Link like '%" + Local.SerIP.Link + "%' and IsVip=" + v.ToString();
            DataTable ds = dt.ToTable();
            // The column is added untyped and so holds strings; Ping pads scores to four digits,
            // so text order equals numeric order: "0045" < "0120" < "1000".
            ds.Columns.Add("second");
            // No matching node returns null.
            if (ds.Rows.Count == 0) return null;
            foreach (DataRow dr in ds.Rows)
            {
                dr["second"] = Ping(dr["IP"].ToString());
            }
            DataRow[] dr1 = ds.Select("1=1", "second asc");
            return new NodeModel(){ ID = int.Parse(dr1[0]["ID"].ToString()), Name = dr1[0]["Name"].ToString(), IP = dr1[0]["IP"].ToString(),URL=dr1[0]["URL"].ToString()};
        }
        /// <summary>
        /// Ping节点
        /// </summary>
        /// <param name="IP">ip</param>
        /// <returns></returns>
        private string Ping(string IP)
        {
            int sum = 0;
            int lost = 0;
            int time = 0;
            double per = 0;
            // Three attempts per node.
            int count = 3;
            Ping Ping1 = new Ping();
            for (int i = 0; i < count; i++)
            {
                string pingStatus = Ping1.NetPing(IP, 32, 100);
                if (string.IsNullOrEmpty(pingStatus))
                {
                    lost += 1;
                }
                else
                {
                    // An unknown host scores "1000" at once without further attempts.
                    if (pingStatus.Equals("没有发现主机"))
                    {
                        return "1000";
                    }
                    try
                    {
                        // A non-numeric reply is neither summed nor counted as lost, yet still
                        // counts in the divisor count − lost.
                        sum += Convert.ToInt32(pingStatus);
                    }
                    catch
                    {

                    }
                }
            }
            per = Convert.ToDouble(lost) / Convert.ToDouble(count);
            per = Math.Round(per, 2);
            if (lost < count) time = sum / (count - lost);
            // Example: replies 40 and 60 with one lost give per = 0.33 and time = 100/2 = 50,
            // returned as "0050"; two lost give 0.67 and "1000".
            if (per > 0.5) return "1000";
            else return time.ToString("0000");
        }

        private void button1_Click(object sender, EventArgs e)
        {
            NFI_Win.ShowBalloonTip(5000, "aa", "bb", ToolTipIcon.Info);
        }

        
    }
}
