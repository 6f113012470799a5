/*
 * A WinForms row control that shows one game's image and name, a 1-pixel divider, a comma-joined
 * list of that game's areas, and a delete icon. Clicks and double-clicks on the image, the name or
 * the area text raise the row's click events, passing the row itself, its current game and its
 * control Name. The delete icon raises its own event instead. Callers set Game to fill in the
 * image and name, and change areas through the public methods; each of those methods rebuilds the
 * area text from the whole list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using QuadeZo.Model;
namespace QuadeZo.Controls.List
{
    [Serializable]//定义可以序列化 
    public class MyListBoxInfo : UserControl
    {
        #region 数据
        /// <summary>
        /// 游戏关联的區
        /// </summary>
        private List<AreaModel> _Area = new List<AreaModel>();
        /// <summary>
        /// 游戏
        /// </summary>
        private GameModel _Game = new GameModel();
        #endregion

        #region 控件
        private PictureBox pic_GameImage;
        private PictureBox pic_Delete;
        private Label lab_Area;
        private Label lab_Game;
        /// <summary>
        /// Has a black background, a width of 1 and is docked left between the name and the areas,
        /// so it draws a thin vertical divider line and never holds any text.
        /// </summary>
        private Label lab_Link;
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it unless
        /// other code fills it.
        /// </summary>
        private IContainer components = null;
        #endregion

        #region 事件
        /// <summary>
        /// The row is passed as the first argument so one subscriber can serve many rows and tell
        /// them apart; the row's Name is passed as a further key.
        /// </summary>
        public delegate void OnClick(MyListBoxInfo info, GameModel Game, string Name);
        public event OnClick _Click;

        public delegate void DoubleClick(MyListBoxInfo info, GameModel Game, string Name);
        public event DoubleClick _DoubleClick;

        public delegate void DeleteClick(MyListBoxInfo info, GameModel Game, string Name);
        /// <summary>
        /// Raised only by the delete icon. The row does not remove itself, so the subscriber must
        /// take it out of its container and dispose it.
        /// </summary>
        public event DeleteClick Delete_Click;
        #endregion

        #region 构造函数
        public MyListBoxInfo()
        {
            this.InitializeComponent();
        }
        #endregion

        #region 事件处理
        /// <summary>
        /// 删除按钮鼠标离开.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pic_Delete_MouseLeave(object sender, EventArgs e)
        {
            // Clears the frame that MouseHover draws, so the frame shows only while the pointer
            // rests on the icon.
            this.pic_Delete.BorderStyle = BorderStyle.None;
        }
        /// <summary>
        /// 删除按钮鼠标移入.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pic_Delete_MouseHover(object sender, EventArgs e)
        {
            // MouseHover fires after the pointer has paused over the icon, not the moment it
            // enters, so the frame appears with a short delay.
            this.pic_Delete.BorderStyle = BorderStyle.FixedSingle;
        }
        /// <summary>
        /// 删除按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pic_Delete_Click(object sender, EventArgs e)
        {
            try
            {
                // With no subscriber this call throws NullReferenceException, which the empty
                // catch absorbs along with anything a handler throws, so the click simply does
                // nothing.
                Delete_Click(this, this._Game, this.Name);
            }
            catch
            {
            }
        }
        /// <summary>
        /// 鼠标点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void This_Click(object sender, EventArgs e)
        {
            try
            {
                // Same pattern as the delete click: any exception, including the one raised when
                // no handler is attached, is swallowed.
                _Click(this, this._Game, this.Name);
            }
            catch
            {
            }
        }
        /// <summary>
        /// 鼠标双击.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void This_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                _DoubleClick(this, this._Game, this.Name);
            }
            catch
            {
            }
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 添加项目
        /// </summary>
        /// <param name="Area"></param>
        public void AddItem(AreaModel Area)
        {
            // Duplicates are not checked: adding the same area twice lists its name twice.
            this._Area.Add(Area);
            this.SetArea();
        }
        /// <summary>
        /// 移除项目
        /// </summary>
        /// <param name="Area"></param>
        public void RemoveItem(AreaModel Area)
        {
            // Drops only the first entry equal to Area. If there is none, the list is unchanged,
            // but the text is still rebuilt.
            this._Area.Remove(Area);
            this.SetArea();
        }
        /// <summary>
        /// 移除导入项目.
        /// </summary>
        /// <param name="ID"></param>
        public void RemoveItem(int ID)
        {
            // Find yields the first area with this ID, or null. Removing null finds nothing, so an
            // unknown ID leaves the list as it was.
            AreaModel A = this._Area.Find(I => I.ID == ID);
            this._Area.Remove(A);
            this.SetArea();
        }

        public void RemoveAll()
        {
            this._Area.Clear();
            this.SetArea();
        }
        #endregion

        /// <summary>
        /// 设置文本.
        /// </summary>
        private void SetArea()
        {
            // Builds the text by appending each name plus a comma and then cutting the last comma
            // off: areas "A" and "B" give "A,B," and then "A,B". An empty list leaves "".
            lab_Area.Text = "";
            foreach (AreaModel A in this._Area)
            {
                this.lab_Area.Text += A.Name + ",";
            }
            // Without this guard an empty list would ask Substring for length -1 and throw.
            if (this.lab_Area.Text.Length > 0)
            {
                this.lab_Area.Text = this.lab_Area.Text.Substring(0, this.lab_Area.Text.Length - 1);
            }
        }

        #region 字段
        /// <summary>
        /// 游戏.
        /// </summary>
        [Category("Appearance"), Description("游戏.")]
        public GameModel Game
        {
            set 
            {
                this._Game = value;
                // A null value is stored, but the previous name and image stay on screen, and
                // later events pass null as the game.
                if (this._Game == null) { return; }
                this.lab_Game.Text = this._Game.Name;
                this.pic_GameImage.Image = this._Game.GameImage;
            }
            get { return this._Game; }
        }
        /// <summary>
        /// 游戏关联的區.
        /// </summary>
        public List<AreaModel> Area
        {
            // Returns the live list. Changes made through it skip SetArea, so the label stays
            // stale until the next add or remove call.
            get { return this._Area; }
        }
        #endregion

        #region 组件设计器生成的代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The fill label is added first, so it gets the space left over after the docked controls.
        /// Left to right the 300x40 row reads: image 38px, name 110px, divider 1px, areas, and the
        /// 16px delete icon on the right.
        /// </summary>
        private void InitializeComponent()
        {
            this.lab_Area = new Label();
            this.lab_Game = new Label();
            this.pic_GameImage = new PictureBox();
            this.pic_Delete = new PictureBox();
            this.lab_Link = new Label();
            ((ISupportInitialize)(this.pic_GameImage)).BeginInit();
            ((ISupportInitialize)(this.pic_Delete)).BeginInit();
            this.SuspendLayout();
            // 
            // lab_Area
            // 
            this.lab_Area.Dock = DockStyle.Fill;
            this.lab_Area.Location = new Point(149, 0);
            this.lab_Area.Name = "lab_Area";
            this.lab_Area.Size = new Size(135, 40);
            this.lab_Area.TabIndex = 2;
            this.lab_Area.TextAlign = ContentAlignment.MiddleLeft;
            this.lab_Area.DoubleClick += new EventHandler(this.This_DoubleClick);
            this.lab_Area.Click += new EventHandler(this.This_Click);
            // 
            // lab_Game
            // 
            this.lab_Game.Dock = DockStyle.Left;
            this.lab_Game.Location = new Point(38, 0);
            this.lab_Game.Name = "lab_Game";
            this.lab_Game.Size = new Size(110, 40);
            this.lab_Game.TabIndex = 3;
            this.lab_Game.TextAlign = ContentAlignment.MiddleLeft;
            this.lab_Game.DoubleClick += new EventHandler(this.This_DoubleClick);
            this.lab_Game.Click += new EventHandler(this.This_Click);
            // 
            // pic_GameImage
            // 
            this.pic_GameImage.Dock = DockStyle.Left;
            this.pic_GameImage.Location = new Point(0, 0);
            this.pic_GameImage.Name = "pic_GameImage";
            this.pic_GameImage.Size = new Size(38, 40);
            this.pic_GameImage.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pic_GameImage.TabIndex = 0;
            this.pic_GameImage.TabStop = false;
            this.pic_GameImage.DoubleClick += new EventHandler(this.This_DoubleClick);
            this.pic_GameImage.Click += new EventHandler(this.This_Click);
            // 
            // pic_Delete
            // 
            this.pic_Delete.Dock = DockStyle.Right;
            this.pic_Delete.Image = global::QuadeZo.Properties.Resources.but_Del;
            this.pic_Delete.Location = new Point(284, 0);
            this.pic_Delete.Name = "pic_Delete";
            this.pic_Delete.Size = new Size(16, 40);
            this.pic_Delete.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pic_Delete.TabIndex = 1;
            this.pic_Delete.TabStop = false;
            this.pic_Delete.MouseLeave += new EventHandler(this.pic_Delete_MouseLeave);
            this.pic_Delete.Click += new EventHandler(this.pic_Delete_Click);
            this.pic_Delete.MouseHover += new EventHandler(this.pic_Delete_MouseHover);
            // 
            // lab_Link
            // 
            this.lab_Link.BackColor = Color.Black;
            this.lab_Link.Dock = DockStyle.Left;
            this.lab_Link.Location = new Point(148, 0);
            this.lab_Link.Name = "lab_Link";
            this.lab_Link.Size = new Size(1, 40);
            this.lab_Link.TabIndex = 4;
            this.lab_Link.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // MyListBoxInfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lab_Area);
            this.Controls.Add(this.lab_Link);
            this.Controls.Add(this.lab_Game);
            this.Controls.Add(this.pic_GameImage);
            this.Controls.Add(this.pic_Delete);
            this.Name = "MyListBoxInfo";
            this.Size = new Size(300, 40);
            ((ISupportInitialize)(this.pic_GameImage)).EndInit();
            ((ISupportInitialize)(this.pic_Delete)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
