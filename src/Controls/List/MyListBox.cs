/*
 * Shows a vertical, scrollable list of MyListBoxInfo rows between a message label at the top and a
 * clickable "add" label at the bottom, and keeps a parallel _Item list whose order matches the
 * on-screen order. AddItem builds a row and wires its click, double-click and delete events back
 * into this control. A click selects the row by its index in _Item, which recolours every row.
 * Double-click and delete are passed on to the owner through Area_Click and Delete_Click. The
 * control never removes a row by itself: the owner rebuilds the list with Clear followed by
 * AddItem.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuadeZo.Model;

namespace QuadeZo.Controls.List
{
    /// <summary>
    /// 用户游戏列表，每行一个 MyListBoxInfo
    /// </summary>
    public class MyListBox : UserControl
    {
        #region 数据
        /// <summary>
        /// Rows in the order they were added, which is also their top-to-bottom order in pan_List;
        /// SelectIndex indexes into this list.
        /// </summary>
        private List<MyListBoxInfo> _Item = new List<MyListBoxInfo>();
        /// <summary>
        /// Starts at 0 even when there are no rows, so a row is selected only when _SelectItem is
        /// non-null.
        /// </summary>
        private int _SelectIndex = 0;
        private MyListBoxInfo _SelectItem = null;
        #endregion

        #region 控件
        private Panel pan_List;
        private Label lab_Mess;
        private Label lab_Add;
        private IContainer components = null;
        #endregion

        #region 事件
        /// <summary>
        /// 添加游戏
        /// </summary>
        public delegate void AddClick();
        public event AddClick Add_Click;
        /// <summary>
        /// 删除游戏
        /// </summary>
        public delegate void DeleteClick(MyListBoxInfo info, GameModel Game, string Name);
        public event DeleteClick Delete_Click;
        /// <summary>
        /// 双击游戏修改区
        /// </summary>
        public delegate void AreaClick();
        public event AreaClick Area_Click;
        #endregion

        public MyListBox()
        {
            this.InitializeComponent();
        }

        #region 公共方法
        /// <summary>
        /// 添加游戏行，行的 Name 为用户游戏ID
        /// </summary>
        public void AddItem(int ID, GameModel Game, List<AreaModel> Area)
        {
            MyListBoxInfo info = new MyListBoxInfo();
            info.Name = ID.ToString();
            info.Game = Game;
            foreach (AreaModel A in Area) info.AddItem(A);
            info.Dock = DockStyle.Top;
            // These three subscriptions are how a row's clicks reach SelectIndex and the owner's
            // events.
            info._Click += new MyListBoxInfo.OnClick(this.Info_Click);
            info._DoubleClick += new MyListBoxInfo.DoubleClick(this.Info_DoubleClick);
            info.Delete_Click += new MyListBoxInfo.DeleteClick(this.Info_Delete_Click);
            this.pan_List.Controls.Add(info);
            // Top-docked controls are laid out from the back of the z-order forward, so bringing
            // the new row to the front docks it last, below the rows already present; this keeps
            // screen order equal to _Item order.
            info.BringToFront();
            this._Item.Add(info);
        }

        public void Clear()
        {
            // Each row is taken out of the panel before it is disposed, and the selection is reset
            // afterwards so SelectItem never refers to a disposed row.
            foreach (MyListBoxInfo info in this._Item)
            {
                this.pan_List.Controls.Remove(info);
                info.Dispose();
            }
            this._Item.Clear();
            this._SelectItem = null;
            this._SelectIndex = 0;
        }
        #endregion

        #region 事件处理
        private void Info_Click(MyListBoxInfo info, GameModel Game, string Name)
        {
            // IndexOf gives -1 for a row not in _Item, which the setter turns into no selection.
            this.SelectIndex = this._Item.IndexOf(info);
        }

        private void Info_DoubleClick(MyListBoxInfo info, GameModel Game, string Name)
        {
            // Selecting first lets an Area_Click handler read SelectItem and SelectIndex for the
            // row that was double-clicked.
            this.SelectIndex = this._Item.IndexOf(info);
            if (Area_Click != null) Area_Click();
        }

        private void Info_Delete_Click(MyListBoxInfo info, GameModel Game, string Name)
        {
            // Only forwarded; the row stays in the list until the owner clears and rebuilds it.
            if (Delete_Click != null) Delete_Click(info, Game, Name);
        }

        private void lab_Add_Click(object sender, EventArgs e)
        {
            if (Add_Click != null) Add_Click();
        }
        #endregion

        #region 字段
        /// <summary>
        /// 所有行
        /// </summary>
        public List<MyListBoxInfo> Item
        {
            // The live list, not a copy; removing an entry here leaves its control in pan_List.
            get { return this._Item; }
        }
        /// <summary>
        /// 选中行序号
        /// </summary>
        public int SelectIndex
        {
            get { return this._SelectIndex; }
            set
            {
                // An out-of-range value is stored as given but selects nothing. With 3 rows,
                // setting 1 colours row 1 light sky blue and the others transparent, while setting
                // 5 or -1 leaves every row transparent and SelectItem null.
                this._SelectIndex = value;
                this._SelectItem = (value >= 0 && value < this._Item.Count) ? this._Item[value] : null;
                foreach (MyListBoxInfo info in this._Item)
                {
                    info.BackColor = info == this._SelectItem ? Color.LightSkyBlue : Color.Transparent;
                }
            }
        }
        /// <summary>
        /// 选中行
        /// </summary>
        [Browsable(false)]
        public MyListBoxInfo SelectItem
        {
            get { return this._SelectItem; }
            // Sets only the reference; SelectIndex and the row colours are not updated, so use
            // SelectIndex to change the visible selection.
            set { this._SelectItem = value; }
        }
        /// <summary>
        /// 提示信息，空时隐藏
        /// </summary>
        public string ShowMess
        {
            get { return this.lab_Mess.Text; }
            set
            {
                this.lab_Mess.Text = value;
                // Hiding the top-docked label lets the fill-docked pan_List take its 20 pixels.
                this.lab_Mess.Visible = !string.IsNullOrEmpty(value);
            }
        }
        #endregion

        #region 组件设计器生成的代码
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pan_List is added first, so it sits at the front of the z-order and is docked last with
        /// Fill, taking the space left between the top message label and the bottom add label.
        /// </summary>
        private void InitializeComponent()
        {
            this.pan_List = new Panel();
            this.lab_Mess = new Label();
            this.lab_Add = new Label();
            this.SuspendLayout();
            // 
            // pan_List
            // 
            this.pan_List.AutoScroll = true;
            this.pan_List.Dock = DockStyle.Fill;
            this.pan_List.Location = new Point(0, 20);
            this.pan_List.Name = "pan_List";
            this.pan_List.Size = new Size(300, 110);
            this.pan_List.TabIndex = 0;
            // 
            // lab_Mess
            // 
            this.lab_Mess.Dock = DockStyle.Top;
            this.lab_Mess.Location = new Point(0, 0);
            this.lab_Mess.Name = "lab_Mess";
            this.lab_Mess.Size = new Size(300, 20);
            this.lab_Mess.TabIndex = 1;
            this.lab_Mess.TextAlign = ContentAlignment.MiddleCenter;
            this.lab_Mess.Visible = false;
            // 
            // lab_Add
            // 
            this.lab_Add.Cursor = Cursors.Hand;
            this.lab_Add.Dock = DockStyle.Bottom;
            this.lab_Add.Location = new Point(0, 130);
            this.lab_Add.Name = "lab_Add";
            this.lab_Add.Size = new Size(300, 20);
            this.lab_Add.ForeColor = Color.Blue;
            this.lab_Add.TabIndex = 2;
            this.lab_Add.Text = "添加游戏";
            this.lab_Add.TextAlign = ContentAlignment.MiddleCenter;
            this.lab_Add.Click += new EventHandler(this.lab_Add_Click);
            // 
            // MyListBox
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pan_List);
            this.Controls.Add(this.lab_Mess);
            this.Controls.Add(this.lab_Add);
            this.Name = "MyListBox";
            this.Size = new Size(300, 150);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
