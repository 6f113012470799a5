/*
 * Dialog that lists nodes matching the chosen mode, line and VIP flag, keeps pinging them in a
 * background loop, and hands back the row the user picks. Node data comes from the shared
 * Local.Node cache or, on request, from a web service call on a worker thread; the result is
 * passed back through SBindNodeCallBack to SetNode. BindDB filters the cache into ModelDT, binds
 * it to the grid and starts GetSpeed, which writes its results only through Invoke. Callers set
 * Model and Ver before showing the form and read NodeItem after it closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Threading;
using System.Runtime.Serialization.Formatters.Binary;

using CompressDataSet;

using QuadeZo.Function;
using QuadeZo.Model;
using QuadeZo.SServer;
using QuadeZo.Static;

namespace QuadeZo
{
    public class Node : Form
    {
        private delegate void BindNodeCallback(DataSet Value);
        /// <summary>
        /// Set by the caller before load. "1", "2" or "3" picks the mode label, and the value is
        /// also matched as a substring of each node's Model column.
        /// </summary>
        public string Model;
        /// <summary>
        /// Filtered copy of the node table with measurement columns added; it is both the grid's
        /// data source and the list GetSpeed walks.
        /// </summary>
        private DataTable ModelDT;
        private BindNodeCallback SBindNodeCallBack;
        /// <summary>
        /// Stays null unless the user confirms a selected row, so callers can tell a pick from a
        /// cancel.
        /// </summary>
        public NodeModel NodeItem = null;
        private Encrype En = new Encrype();
        private Ping P = new Ping();
        /// <summary>
        /// 代表是否取得vip加速
        /// </summary>
        public bool Ver = false;
        /// <summary>
        /// 启动需要加速节点的线程
        /// </summary>
        private Thread NodeThread = null;
        public Node()
        {
            InitializeComponent();
            Icon = Properties.Resources.logo48;
        }

        private void Node_Load(object sender, EventArgs e)
        {

            lab_LocalIP.Text = Local.SerIP.Name;
            switch (this.Model)
            {
                case "1":
                    lab_Model.Text = "模式一PPTP";
                    break;
                case "2":
                    lab_Model.Text = "模式二L2TP";
                    break;
                case "3":
                    lab_Model.Text = "模式三SSTP";
                    break;
            }
            // With a cached node set the list is shown at once; otherwise the designer's initial
            // state stays, showing the failure text and the re-read button.
            if (Local.Node == null || Local.Node.Tables.Count == 0)
            {
            }
            else
                BindDB();
        }

        private void but_OK_Click(object sender, EventArgs e)
        {
            // With no selected row the form just closes and NodeItem stays null.
            if (dgv_Node.SelectedRows.Count == 0)
            {
                Close();
                return;
            }
            DataGridViewRow Row = dgv_Node.SelectedRows[0];
            NodeItem = new NodeModel();
            // ID, IP and URL are hidden grid columns but still bound, so their cells carry the
            // row's values; ID must parse as an int.
            NodeItem.ID = int.Parse(Row.Cells["Col_ID"].Value.ToString());
            NodeItem.Name = Row.Cells["Col_Name"].Value.ToString();
            NodeItem.IP = Row.Cells["Col_IP"].Value.ToString();
            NodeItem.URL = Row.Cells["Col_URL"].Value.ToString();
            Close();
        }

        #region 获取加速线路
        /// <summary>
        /// 从服务器加载节点数据
        /// </summary>
        private DataSet GetNode()
        {

            Server Ser = new Server();
            MySoapHeader Header = new MySoapHeader();
            Ser.Url = "http://nodes.example/Client/WebS/Server.asmx";
            Header.UserName =  En.EnText("SOAP_USER_PLACEHOLDER");
            Header.PassWord =  En.EnText("SOAP_PASSWORD_PLACEHOLDER");
            Ser.MySoapHeaderValue = Header;
            DataSet Values = new DataSet();
            // The service returns GZip bytes, Compress inflates them, BinaryFormatter with
            // SurrogateBinder rebuilds a DataSetSurrogate, and that is converted to a DataSet.
            try
            {
                byte[] Buf = Ser.GetS_NodeByte();
                Compress Com = new Compress();
                byte[] Buf2 =Com.DeCompressToBytes(Buf);
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new SurrogateBinder();
                MemoryStream mstream = new MemoryStream(Buf2);
                DataSetSurrogate obj = (DataSetSurrogate)bf.Deserialize(mstream);

                Values = obj.ConvertToDataSet();
            }
            catch
            {
            }
            // Any failure above leaves Values as an empty DataSet, which SetNode treats as a read
            // failure because it has zero tables.
            return Values;
        }
        //async线程加载节点数据
        private void SThreadProcNode()
        {
            // Runs on NodeThread; Invoke blocks until SetNode has run on the UI thread, since only
            // that thread may touch the controls.
            this.Invoke(SBindNodeCallBack, new object[] { GetNode() });
        }
        /// <summary>
        /// 数据显示
        /// </summary>
        /// <param name="Values"></param>
        private void SetNode(DataSet Values)
        {
            but_Read.Enabled = true;
            if (Values.Tables.Count == 0)
            {
                lab_State.Text = "服务器数据读取失败！";
            }
            else
            {
                // A successful load replaces the shared cache, so later openings of this form bind
                // without a server call.
                Local.Node = Values;
                BindDB();
            }
        }
        #endregion
        #region 批量测速
        Thread SpeedThread;
        /// <summary>
        /// Endless loop on SpeedThread: each pass pings every row once, folds the result into that
        /// row's running totals, rewrites the row, selects the first grid row and sleeps two
        /// seconds. It ends only when the thread is aborted.
        /// </summary>
        private void GetSpeed()
        {
            while (true)
            {
                if (ModelDT == null)
                {
                }
                else
                {
                    int count=1;
                    int speed=0;
                    double lb=0;
                    int nstop=0;
                    int lbcount=0;
                    foreach (DataRow Row in ModelDT.Rows)
                    {
                        // Totals are read back from the row on each pass, and a value that fails
                        // to parse keeps the default set here. Speed and lb may carry text
                        // suffixes, so they often fall back to 0; both are recomputed below before
                        // they are shown.
                        count = 1;
                        speed = 0;
                        lb = 0;
                        nstop = 0;
                        lbcount = 0;
                        try
                        {
                            count = int.Parse(Row["count"].ToString());
                        }
                        catch { }
                        try
                        {
                            speed = int.Parse(Row["Speed"].ToString());
                        }
                        catch { }
                        try
                        {
                            lb = double.Parse(Row["lb"].ToString());
                        }
                        catch { }
                        try
                        {
                            nstop = int.Parse(Row["nstop"].ToString());
                        }
                        catch { }
                        try
                        {
                            lbcount = int.Parse(Row["lbcount"].ToString());
                        }
                        catch { }

                        // After more than 50 samples the row's totals restart, so the averages
                        // cover at most about 50 pings.
                        if (count > 50)
                        {
                            count = 1;
                            speed = 0;
                            lb =0;
                            nstop = 0;
                            lbcount = 0;
                        }
                        // An empty result counts as a lost reply; any other text is either the
                        // not-found message or a round-trip time that is added to nstop.
                        string pingStatus = P.NetPing(Row["IP"].ToString(), 32, 2000);
                        #region 测速
                        if (string.IsNullOrEmpty(pingStatus))
                        {
                            lbcount++;

                        }
                        else
                        {
                            // An unknown host is marked down with second "1000" so it sorts with
                            // the timeouts, and continue skips the counters, leaving count
                            // unchanged.
                            if (pingStatus.Equals("没有发现主机"))
                            {
                                this.Invoke(new MethodInvoker(delegate {
                                Row["State"] = "1";
                                Row["second"] = "1000";
                                }));
                                continue;
                            }
                            try
                            {
                                nstop = nstop + Convert.ToInt32(pingStatus);
                            }
                            catch
                            {
                            }

                        }
                        // Averages only the replies that arrived, and the guard keeps the divisor
                        // positive. Example: count 3, lbcount 1, nstop 120 gives speed 120 / 2 =
                        // 60, and lb 1 / 3 rounds to 0.33, so Lost becomes 33.
                        if (count > lbcount) speed = nstop / (count - lbcount);
                        lb = Convert.ToDouble(lbcount) / Convert.ToDouble(count);
                        lb = Math.Round(lb, 2);
                        count++;
                        // 表绑定在界面上，只在界面线程里修改
                        this.Invoke(new MethodInvoker(delegate {
                        // A loss ratio above 0.8 marks the row as timed out. Otherwise second
                        // holds the speed padded to four digits, so 60 becomes "0060" and the
                        // grid's text sort on Col_second puts faster nodes first and "1000"
                        // timeouts last.
                        if (lb > 0.8)
                        {
                            Row["State"] = "1";
                            Row["count"] = count.ToString();
                            Row["Speed"] = "超时";
                            Row["second"] = "1000";
                            Row["lb"] = lb.ToString();
                            Row["nstop"] = nstop.ToString();
                            Row["lbcount"] = lbcount.ToString();
                            Row["Lost"] = ((int)(lb * 100)).ToString();
                        }
                        else
                        {
                            Row["State"] = "0";
                            Row["count"] = count.ToString();
                            Row["Speed"] = speed.ToString() + "ms";
                            Row["second"] = speed.ToString("0000");
                            Row["lb"] = lb.ToString() + "%";
                            Row["nstop"] = nstop.ToString();
                            Row["lbcount"] = lbcount.ToString();
                            Row["Lost"] = ((int)(lb * 100)).ToString();
                        }
                        }));
                        #endregion
                    }
                    this.Invoke(new MethodInvoker(delegate { if (dgv_Node.Rows.Count > 0) dgv_Node.Rows[0].Selected = true; }));
                    Thread.Sleep(2000);
                }
            }
        }
        #endregion
        /// <summary>
        /// Filters the cached first table by mode substring and by VIP flag, which is 1 when Ver is
        /// set. Unless the line value is "5", it also filters by line substring, and the filtered
        /// copy gets blank measurement columns before binding.
        /// </summary>
        private void BindDB()
        {
            pan_State.Visible = false;
            pan_Speed.Visible = true;
            dgv_Node.Visible = true;
            int Other = 0;
            if (Ver) Other = 1;
            DataView DV = new DataView(Local.Node.Tables[0]);
            if (Local.SerIP.Link == "5")
                DV.RowFilter = "Model like '%" + this.Model + "%' and IsVip=" + Other.ToString();
            else
                DV.RowFilter = "Model like '%" + this.Model + "%' and Link like '%" + Local.SerIP.Link + "%' and IsVip=" + Other.ToString();
            ModelDT = DV.ToTable();
            ModelDT.Columns.Add("State");
            ModelDT.Columns.Add("Speed");
            ModelDT.Columns.Add("Lost");
            ModelDT.Columns.Add("count");
            ModelDT.Columns.Add("second");
            ModelDT.Columns.Add("lb");
            ModelDT.Columns.Add("nstop");
            ModelDT.Columns.Add("lbcount");
            dgv_Node.AutoGenerateColumns = false;
            dgv_Node.DataSource = ModelDT;
            dgv_Node.Sort(Col_second, ListSortDirection.Ascending);
            // Measuring starts as soon as the list is bound; as a background thread it does not
            // keep the process alive.
            SpeedThread = new Thread(GetSpeed);
            SpeedThread.IsBackground = true;
            SpeedThread.Start();
        }

        private void Node_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Both worker threads are aborted on close so neither keeps invoking into the closing
            // form.
            if (NodeThread != null) NodeThread.Abort();
            if (SpeedThread != null)
            {
                // ThreadState is a flag set whose text can read "Background, Suspended", and the
                // substring test catches that; a suspended thread is resumed before it is aborted.
                if (SpeedThread.ThreadState.ToString().IndexOf(ThreadState.Suspended.ToString()) >= 0) SpeedThread.Resume();
                SpeedThread.Abort();
            }
        }

        private void dgv_Node_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            but_OK_Click(null, null);
        }

        private void but_Read_Click(object sender, EventArgs e)
        {
            lab_State.Text = "读取节点数据..........";
            but_Read.Enabled = false;
            NodeThread = new Thread(this.SThreadProcNode);
            // The callback must be assigned before Start, since SThreadProcNode invokes it from
            // the worker.
            SBindNodeCallBack = SetNode;
            NodeThread.IsBackground = true;
            NodeThread.Start();
        }

        private void but_Speed_Click(object sender, EventArgs e)
        {
            // The button text holds the state. It starts as the stop label because BindDB already
            // runs the loop, so the first click suspends the thread and the next resumes it.
            if (but_Speed.Text == "停止批量测速")
            {
                but_Speed.Text = "开始批量测速";
                SpeedThread.Suspend();
            }
            else
            {
                but_Speed.Text = "停止批量测速";
                SpeedThread.Resume();
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// The grid and speed panel start hidden while the status panel shows the failure text,
        /// until BindDB swaps them; several bound columns, including second, IP and URL, stay
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgv_Node = new System.Windows.Forms.DataGridView();
            this.Col_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Link = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_State = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Speed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_second = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Lost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_IP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_URL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Model = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lab_State = new System.Windows.Forms.Label();
            this.pan_State = new System.Windows.Forms.Panel();
            this.but_Read = new System.Windows.Forms.Button();
            this.pan_Speed = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.but_OK = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.lab_Model = new System.Windows.Forms.Label();
            this.lab_LocalIP = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.but_Speed = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Node)).BeginInit();
            this.pan_State.SuspendLayout();
            this.pan_Speed.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgv_Node
            // 
            this.dgv_Node.AllowUserToAddRows = false;
            this.dgv_Node.BackgroundColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dgv_Node.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Node.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_ID,
            this.Col_Code,
            this.Col_Name,
            this.Col_Link,
            this.Col_State,
            this.Col_Speed,
            this.Col_second,
            this.Col_Lost,
            this.Col_IP,
            this.Col_URL,
            this.Col_Model});
            this.dgv_Node.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_Node.Location = new System.Drawing.Point(0, 95);
            this.dgv_Node.MultiSelect = false;
            this.dgv_Node.Name = "dgv_Node";
            this.dgv_Node.ReadOnly = true;
            this.dgv_Node.RowHeadersWidth = 4;
            this.dgv_Node.RowTemplate.Height = 23;
            this.dgv_Node.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_Node.Size = new System.Drawing.Size(436, 251);
            this.dgv_Node.TabIndex = 0;
            this.dgv_Node.Visible = false;
            this.dgv_Node.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_Node_CellDoubleClick);
            // 
            // Col_ID
            // 
            this.Col_ID.DataPropertyName = "ID";
            this.Col_ID.HeaderText = "ID";
            this.Col_ID.Name = "Col_ID";
            this.Col_ID.ReadOnly = true;
            this.Col_ID.Visible = false;
            // 
            // Col_Code
            // 
            this.Col_Code.DataPropertyName = "Code";
            this.Col_Code.HeaderText = "编号";
            this.Col_Code.Name = "Col_Code";
            this.Col_Code.ReadOnly = true;
            this.Col_Code.Width = 90;
            // 
            // Col_Name
            // 
            this.Col_Name.DataPropertyName = "Name";
            this.Col_Name.HeaderText = "节点名";
            this.Col_Name.Name = "Col_Name";
            this.Col_Name.ReadOnly = true;
            this.Col_Name.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Col_Name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Col_Name.Width = 120;
            // 
            // Col_Link
            // 
            this.Col_Link.DataPropertyName = "Link";
            this.Col_Link.HeaderText = "线路";
            this.Col_Link.Name = "Col_Link";
            this.Col_Link.ReadOnly = true;
            this.Col_Link.Visible = false;
            // 
            // Col_State
            // 
            this.Col_State.DataPropertyName = "State";
            this.Col_State.HeaderText = "是否畅通";
            this.Col_State.Name = "Col_State";
            this.Col_State.ReadOnly = true;
            this.Col_State.Visible = false;
            // 
            // Col_Speed
            // 
            this.Col_Speed.DataPropertyName = "Speed";
            this.Col_Speed.HeaderText = "平均速度(ms)";
            this.Col_Speed.Name = "Col_Speed";
            this.Col_Speed.ReadOnly = true;
            this.Col_Speed.Width = 120;
            // 
            // Col_second
            // 
            this.Col_second.DataPropertyName = "second";
            this.Col_second.HeaderText = "速度";
            this.Col_second.Name = "Col_second";
            this.Col_second.ReadOnly = true;
            this.Col_second.Visible = false;
            // 
            // Col_Lost
            // 
            this.Col_Lost.DataPropertyName = "Lost";
            this.Col_Lost.HeaderText = "丢包率(%)";
            this.Col_Lost.Name = "Col_Lost";
            this.Col_Lost.ReadOnly = true;
            // 
            // Col_IP
            // 
            this.Col_IP.DataPropertyName = "IP";
            this.Col_IP.HeaderText = "IP地址";
            this.Col_IP.Name = "Col_IP";
            this.Col_IP.ReadOnly = true;
            this.Col_IP.Visible = false;
            this.Col_IP.Width = 150;
            // 
            // Col_URL
            // 
            this.Col_URL.DataPropertyName = "URL";
            this.Col_URL.HeaderText = "URL";
            this.Col_URL.Name = "Col_URL";
            this.Col_URL.ReadOnly = true;
            this.Col_URL.Visible = false;
            // 
            // Col_Model
            // 
            this.Col_Model.DataPropertyName = "Model";
            this.Col_Model.HeaderText = "种类";
            this.Col_Model.Name = "Col_Model";
            this.Col_Model.ReadOnly = true;
            this.Col_Model.Visible = false;
            // 
            // lab_State
            // 
            this.lab_State.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lab_State.Location = new System.Drawing.Point(0, 0);
            this.lab_State.Name = "lab_State";
            this.lab_State.Size = new System.Drawing.Size(350, 29);
            this.lab_State.TabIndex = 2;
            this.lab_State.Text = "服务器数据读取失败！";
            this.lab_State.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pan_State
            // 
            this.pan_State.Controls.Add(this.lab_State);
            this.pan_State.Controls.Add(this.but_Read);
            this.pan_State.Dock = System.Windows.Forms.DockStyle.Top;
            this.pan_State.Location = new System.Drawing.Point(0, 0);
            this.pan_State.Name = "pan_State";
            this.pan_State.Size = new System.Drawing.Size(436, 29);
            this.pan_State.TabIndex = 3;
            // 
            // but_Read
            // 
            this.but_Read.Dock = System.Windows.Forms.DockStyle.Right;
            this.but_Read.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.but_Read.Location = new System.Drawing.Point(350, 0);
            this.but_Read.Name = "but_Read";
            this.but_Read.Size = new System.Drawing.Size(86, 29);
            this.but_Read.TabIndex = 3;
            this.but_Read.Text = "从新读取";
            this.but_Read.UseVisualStyleBackColor = true;
            this.but_Read.Click += new System.EventHandler(this.but_Read_Click);
            // 
            // pan_Speed
            // 
            this.pan_Speed.Controls.Add(this.label4);
            this.pan_Speed.Controls.Add(this.but_OK);
            this.pan_Speed.Controls.Add(this.label3);
            this.pan_Speed.Controls.Add(this.lab_Model);
            this.pan_Speed.Controls.Add(this.lab_LocalIP);
            this.pan_Speed.Controls.Add(this.label2);
            this.pan_Speed.Controls.Add(this.label1);
            this.pan_Speed.Controls.Add(this.but_Speed);
            this.pan_Speed.Dock = System.Windows.Forms.DockStyle.Top;
            this.pan_Speed.Location = new System.Drawing.Point(0, 29);
            this.pan_Speed.Name = "pan_Speed";
            this.pan_Speed.Size = new System.Drawing.Size(436, 66);
            this.pan_Speed.TabIndex = 4;
            this.pan_Speed.Visible = false;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(244, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(188, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "请根据测速选择最快的服务器节点";
            // 
            // but_OK
            // 
            this.but_OK.BackColor = System.Drawing.Color.Transparent;
            this.but_OK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.but_OK.ForeColor = System.Drawing.Color.Black;
            this.but_OK.Location = new System.Drawing.Point(332, 40);
            this.but_OK.Name = "but_OK";
            this.but_OK.Size = new System.Drawing.Size(92, 23);
            this.but_OK.TabIndex = 1;
            this.but_OK.Text = "选择";
            this.but_OK.UseVisualStyleBackColor = false;
            this.but_OK.Click += new System.EventHandler(this.but_OK_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(193, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "满足条件的服务器节点如表所列";
            // 
            // lab_Model
            // 
            this.lab_Model.Location = new System.Drawing.Point(361, 6);
            this.lab_Model.Name = "lab_Model";
            this.lab_Model.Size = new System.Drawing.Size(71, 12);
            this.lab_Model.TabIndex = 5;
            this.lab_Model.Text = "模式一PPTP";
            // 
            // lab_LocalIP
            // 
            this.lab_LocalIP.Location = new System.Drawing.Point(95, 6);
            this.lab_LocalIP.Name = "lab_LocalIP";
            this.lab_LocalIP.Size = new System.Drawing.Size(146, 12);
            this.lab_LocalIP.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(244, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(119, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "您选择的加速模式为:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "您所在的网络为:";
            // 
            // but_Speed
            // 
            this.but_Speed.BackColor = System.Drawing.Color.Transparent;
            this.but_Speed.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.but_Speed.ForeColor = System.Drawing.Color.Black;
            this.but_Speed.Location = new System.Drawing.Point(5, 40);
            this.but_Speed.Name = "but_Speed";
            this.but_Speed.Size = new System.Drawing.Size(103, 23);
            this.but_Speed.TabIndex = 1;
            this.but_Speed.Text = "停止批量测速";
            this.but_Speed.UseVisualStyleBackColor = false;
            this.but_Speed.Click += new System.EventHandler(this.but_Speed_Click);
            // 
            // Node
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(244)))), ((int)(((byte)(254)))));
            this.ClientSize = new System.Drawing.Size(436, 346);
            this.Controls.Add(this.dgv_Node);
            this.Controls.Add(this.pan_Speed);
            this.Controls.Add(this.pan_State);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Node";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "加速节点";
            this.Load += new System.EventHandler(this.Node_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Node_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Node)).EndInit();
            this.pan_State.ResumeLayout(false);
            this.pan_Speed.ResumeLayout(false);
            this.pan_Speed.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.DataGridView dgv_Node;
        private System.Windows.Forms.Button but_OK;
        private System.Windows.Forms.Label lab_State;
        private System.Windows.Forms.Panel pan_State;
        private System.Windows.Forms.Button but_Read;
        private System.Windows.Forms.Panel pan_Speed;
        private System.Windows.Forms.Button but_Speed;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lab_LocalIP;
        private System.Windows.Forms.Label lab_Model;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_Link;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_State;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_Speed;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_second;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_Lost;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_IP;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_URL;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_Model;
    }
}
