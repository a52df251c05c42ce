/*
 * A toolbar drop-down button that forwards clicks to its presenter and lets the presenter enable
 * it, show or hide it, and supply and open its menu. BatchEditPresenter must be assigned before
 * the first click, since the click handler calls it without a check.
 */
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 类名称：BatchEditView
    /// 描述： 批量修改的视图
    /// </summary>
    public class BatchEditView : ToolStripDropDownButton, IBatchEditView
    {
        #region 属性

        /// <summary>
        /// Presenter
        /// </summary>
        public IBatchEditPresenter BatchEditPresenter { get; set; }
        #endregion


        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public BatchEditView()
        {
            // Magenta pixels of the image are drawn transparent, and the image is shown beside the
            // text.
            Image = Properties.Resources.工作区_批量;
            ImageTransparentColor = System.Drawing.Color.Magenta;
            Name = "tsddbBatchEdit";
            Size = new System.Drawing.Size(85, 22);
            Text = "批量修改";
            DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            Click += new System.EventHandler(BatchEditView_Click);
        }

        void BatchEditView_Click(object sender, System.EventArgs e)
        {
            // Throws NullReferenceException if the presenter was never assigned.
            BatchEditPresenter.OnClick();
        }

        #endregion

        #region 公开方法

        /// <summary>
        /// 改变界面为可用状态或者为不可用状态
        /// </summary>
        /// <param name="sysEnum">所属系统</param>
        public void ChangeViewEnabled(SysEnum sysEnum)
        {
            // Enabled for any system except SysEnum.None.
            Enabled = sysEnum != SysEnum.None;
        }

        /// <summary>
        /// 改变界面为可见状态或者为不可见状态
        /// </summary>
        /// <param name="visible">True:可见 False:不可见</param>
        public void ChangeViewVisible(bool visible)
        {
            Visible = visible;
        }

        /// <summary>
        /// 加载下拉菜单
        /// </summary>
        /// <param name="contextMenuStrip"> ContextMenuStrip</param>
        public void LoadDropDown(ContextMenuStrip contextMenuStrip)
        {
            // The menu is replaced on every call and opened at once, without waiting for a second
            // click.
            DropDown = contextMenuStrip;
            ShowDropDown();
        }
        #endregion
  }
}
