/*
 * Shows one tool as a compact row: an icon, the tool name and a popularity badge chosen from the
 * use count in thousands. Initial fills the row and stores the code and name, and a click on the
 * icon, the label or the row background all funnel into FireClickEvent, which raises ToolsClicked
 * with those stored values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.ToolBox.Controls;

namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    /// <summary>
    /// 工具简版控件
    /// </summary>
    internal partial class SimpleToolControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// 定义工具点击事件
        /// </summary>
        public event ToolsClickedHandler ToolsClicked;

        /// <summary>
        /// 工具编码
        /// </summary>
        string _toolCode = null;

        /// <summary>
        /// 工具名称
        /// </summary>
        string _toolName = null;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="toolName">工具名称</param>
        /// <param name="toolCode">工具代码</param>
        /// <param name="toolImg">工具图标</param>
        /// <param name="useCount">使用数量</param>
        public void Initial(string toolName, string toolCode, Image toolImg,
            int useCount)
        {
            // Kept for FireClickEvent; until Initial runs, both fields are null and a click
            // reports nulls.
            this._toolCode = toolCode;
            this._toolName = toolName;
            this.lbl.Text = toolName;
            this.pic.Image = toolImg;
            // The badge replaces the lv1 image the row starts with.
            this.picHot.Image = GetHotImg(useCount);
           
        }

        /// <summary>
        /// 获取除以1000后等级
        /// </summary>
        /// <param name="useCount">使用数量</param>
        /// <returns>返回获取除以1000后等级</returns>
        private Image GetHotImg(int useCount)
        {
            // Integer division truncates, so 999 gives 0 and 4999 gives 4; a negative count such
            // as -1500 gives -1 and falls through to lv1.
            var level = useCount / 1000;
            // Everything from 5000 upward shares the top badge, e.g. 12000 gives level 12 and
            // still lv5.
            if (level >= 5)
            {
                return Renrafen.ToolBox.Business.Properties.Resources.lv5;
            }
            else if (level == 4)
            {
                return Renrafen.ToolBox.Business.Properties.Resources.lv4;
            }
            else if (level == 3)
            {
                return Renrafen.ToolBox.Business.Properties.Resources.lv3;
            }
            else if (level == 2)
            {
                return Renrafen.ToolBox.Business.Properties.Resources.lv2;
            }
            else
            {
                // Levels 0 and 1 (counts below 2000) and negative levels all end here.
                return Renrafen.ToolBox.Business.Properties.Resources.lv1;
            }
        }

        /// <summary>
        /// 工具名称点击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void lbl_Click(object sender, EventArgs e)
        {
            // Label, icon and background clicks are handled alike so the whole row acts as one
            // clickable item.
            this.FireClickEvent();
        }

        /// <summary>
        /// 工具点击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void pic_Click(object sender, EventArgs e)
        {
            this.FireClickEvent();
        }

        /// <summary>
        /// 单击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void SimpleToolControl_Click(object sender, EventArgs e)
        {
            this.FireClickEvent();
        }

        /// <summary>
        /// 触发单击事件
        /// </summary>
        private void FireClickEvent()
        {
            // With no subscriber the click is ignored.
            if (this.ToolsClicked != null)
            {
                this.ToolsClicked(_toolCode, _toolName);
            }
        }
        #region webdesigner
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public SimpleToolControl()
        {
            InitializeComponent();
        }
        #endregion
    }
}
