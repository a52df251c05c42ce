/*
 * Renders one 90x90 toolbox tile that either shows a tool's name and picture or stands as an empty
 * slot, and turns user gestures on it into events that carry the tool code and the slot index.
 * Initial fills the tile and, when editing is allowed, attaches a hidden RenrafenToolsEdit overlay
 * at the top of the picture area; its delete, edit, left and right clicks are re-raised as
 * ToolsDel, ToolsEdit, ToolsMoveLeft and ToolsMoveRight. The same mouse handlers are attached to
 * the tile and to every child control, so hover, leave, move and click act as one surface. Until
 * Initial runs, the code is null, so a click raises ToolsAdd with index 0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Renrafen.ToolBox.Controls
{
    /// <summary>
    /// 工具区域
    /// </summary>
    public partial class RenrafenTools : XtraUserControl
    {
        /// <summary>
        /// 编辑的页面
        /// </summary>
        private RenrafenToolsEdit _toolsEdit = null;
        #region parameter
        /// <summary>
        /// 工具编码
        /// </summary>
        private string _toolCode;
        /// <summary>
        /// 是否允许编辑
        /// </summary>
        private bool _canEdit;
        /// <summary>
        /// Slot position supplied by Initial and passed back unchanged in every event that carries
        /// an index; it survives a delete, which re-initialises the tile with the same value.
        /// </summary>
        private int _index;
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        public RenrafenTools()
        {
            InitializeComponent();
            // Hides the add picture and link and shows the name label; Initial calls this again,
            // so those two controls stay hidden whatever data is loaded.
            ChangeControlState();
        }

        #region event
        /// <summary>
        /// 添加工具事件
        /// </summary>
        public event ToolsAddHandler ToolsAdd;
        /// <summary>
        /// 工具点击事件
        /// </summary>
        public event ToolsClickedHandler ToolsClicked;
        /// <summary>
        /// 删除事件
        /// </summary>
        public event ToolsDelHandler ToolsDel;
        /// <summary>
        /// 编辑事件
        /// </summary>
        public event ToolsEditHandler ToolsEdit;
        /// <summary>
        /// 左移事件
        /// </summary>
        public event ToolsMoveLeftHandler ToolsMoveLeft;
        /// <summary>
        /// 右移事件
        /// </summary>
        public event ToolsMoveRightHandler ToolsMoveRight;
        #endregion

        #region public method
        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        /// <param name="toolName">工具名称</param>
        /// <param name="toolImg">工具图片</param>
        /// <param name="canEdit">是否允许编辑</param>
        public void Initial(string toolCode, string toolName, Image toolImg, bool canEdit, int index)
        {
            _index = index;
            lblName.Text = toolName;
            _toolCode = toolCode;
            // An empty code marks an empty slot; its picture is cleared.
            if (!string.IsNullOrEmpty(_toolCode))
            {
                if (toolImg != null)
                {
                    this.splitContainer1.Panel1.BackgroundImage = toolImg;
                }
                else
                {
                    this.splitContainer1.Panel1.BackgroundImage = Properties.Resources.主工具栏_教程;
                }
            }
            else
            {
                this.splitContainer1.Panel1.BackgroundImage = null;
            }

            _canEdit = canEdit;
            if (canEdit)
            {
                // The overlay is created and wired only once; later calls with canEdit true reuse
                // it, and a call with canEdit false keeps it, but OnMonseMove then never shows it
                // because _canEdit is false.
                if (_toolsEdit == null)
                {
                    _toolsEdit = new RenrafenToolsEdit();
                    this.splitContainer1.Panel1.Controls.Add(_toolsEdit);
                    _toolsEdit.Location = new Point(0, 0);
                    _toolsEdit.Dock = DockStyle.Top;
                    // Starts hidden; OnMonseMove shows it only while the cursor is over its area.
                    _toolsEdit.Visible = false;
                    _toolsEdit.ClickDel += new EventHandler(toolsEdit_ClickDel);
                    _toolsEdit.ClickEdit += new EventHandler(toolsEdit_ClickEdit);
                    _toolsEdit.ClickLeft += new EventHandler(toolsEdit_ClickLeft);
                    _toolsEdit.ClickRight += new EventHandler(toolsEdit_ClickRight);
                    _toolsEdit.MouseLeave += new EventHandler(toolsEdit_MouseLeave);
                }
            }
            this.ChangeControlState();
        }
        #endregion

        #region private method

        void toolsEdit_MouseLeave(object sender, EventArgs e)
        {
            if (_toolsEdit != null)
            {
                // Hides the overlay only when the screen cursor lies outside its bounds, so a
                // leave event raised while the pointer is still within that rectangle keeps it
                // visible.
                Rectangle selectRec = new Rectangle(_toolsEdit.PointToScreen(_toolsEdit.Location), _toolsEdit.Size);
                Point mousePoint = Cursor.Position;
                if (!selectRec.Contains(mousePoint))
                {
                    _toolsEdit.Visible = false;
                }
            }
        }

        /// <summary>
        /// 右移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void toolsEdit_ClickRight(object sender, EventArgs e)
        {
            if (ToolsMoveRight != null)
            {
                ToolsMoveRight(_toolCode, _index);
            }
        }

        /// <summary>
        /// 左移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void toolsEdit_ClickLeft(object sender, EventArgs e)
        {
            if (ToolsMoveLeft != null)
            {
                ToolsMoveLeft(_toolCode, _index);
            }
        }

        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void toolsEdit_ClickEdit(object sender, EventArgs e)
        {
            if (ToolsEdit != null)
            {
                ToolsEdit(_toolCode, _index);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void toolsEdit_ClickDel(object sender, EventArgs e)
        {
            if (ToolsDel != null)
            {
                ToolsDel(_toolCode,_index);
            }
            // After notifying listeners, resets the tile to an empty slot at the same index with
            // editing off, so its picture clears and the next click raises ToolsAdd instead of
            // ToolsClicked.
            this.Initial(null, null, null, false, _index);
        }

        /// <summary>
        /// 改变控件的状态
        /// </summary>
        private void ChangeControlState()
        {
            picAdd.Visible = false;
            lnkAdd.Visible = false;
            lblName.Visible = true;
        }

        private void OnMouseHover()
        {

            // The rectangle is one pixel smaller in each direction: for a 90x90 tile at screen
            // (100,100) it is 89x89, and since Rectangle.Contains excludes the right and bottom
            // edges, cursor x from 100 to 188 counts as inside. The border and background are set
            // only while the cursor lies within it.
            Rectangle selectRec = new Rectangle(this.PointToScreen(new Point(0, 0)),
                 new Size(this.Size.Width - 1, this.Size.Height - 1));
            Point mousePoint = Cursor.Position;
            if (selectRec.Contains(mousePoint))
            {
                panelWhole.BorderStyle = BorderStyles.Default;
                panelWhole.BackgroundImage = Properties.Resources.bg;
            }
        }
        private void OnMouseLeave()
        {

            Rectangle selectRec = new Rectangle(this.PointToScreen(new Point(0, 0)),
                 new Size(this.Size.Width - 1, this.Size.Height - 1));
            Point mousePoint = Cursor.Position;
            // Leave also fires when the pointer moves from the tile onto one of its child
            // controls, so the styling is cleared only once the cursor has really left the tile's
            // bounds; otherwise the highlight would drop while still inside the tile.
            if (!selectRec.Contains(mousePoint))
            {
                panelWhole.BorderStyle = BorderStyles.NoBorder;
                panelWhole.BackgroundImage = null;
            }
        }

        private void OnMonseMove(MouseEventArgs e)
        {
            if (this._toolsEdit != null)
            {
                Rectangle selectRec = new Rectangle(this._toolsEdit.PointToScreen(this._toolsEdit.Location),
                    new Size(this._toolsEdit.Size.Width - 1, this._toolsEdit.Size.Height - 1));
                Point mousePoint = Cursor.Position;
                // The overlay appears only for an editable, non-empty slot and only while the
                // cursor is inside the overlay's own strip; any other movement over the tile hides
                // it again.
                if (_canEdit && !string.IsNullOrEmpty(_toolCode)
                    && selectRec.Contains(mousePoint))
                {
                    this._toolsEdit.Visible = true;
                }
                else
                {
                    this._toolsEdit.Visible = false;
                }
            }
        }

        #endregion

        private void RenrafenTools_MouseMove(object sender, MouseEventArgs e)
        {
            OnMonseMove(e);
        }

        private void RenrafenTools_Click(object sender, EventArgs e)
        {
            // An empty code means no tool is assigned, so the click asks listeners to add one at
            // this index; otherwise it reports the tool's code and the displayed name.
            if (string.IsNullOrEmpty(_toolCode))
            {
                if (ToolsAdd != null)
                {
                    this.ToolsAdd(_index);
                }
            }
            else
            {
                if (ToolsClicked != null)
                {
                    this.ToolsClicked(_toolCode, lblName.Text);
                }
            }
        }

        private void RenrafenTools_MouseLeave(object sender, EventArgs e)
        {
            OnMouseLeave();
        }

        private void RenrafenTools_MouseHover(object sender, EventArgs e)
        {
            OnMouseHover();
        }
    }
}
