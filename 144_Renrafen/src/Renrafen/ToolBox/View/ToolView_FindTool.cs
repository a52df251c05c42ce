/*
 * A WinForms view for a find tool that passes its initialise, open and close calls on to a
 * presenter supplied at construction, so the tool's behaviour lives in that presenter. Disposal
 * releases the component container created during initialisation before handing off to the base
 * class.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.DataFlow;
using Renrafen.ToolBox.Tool.Utils;
using Renrafen.ToolBox.Common;
using DevExpress.XtraGrid;

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// 工具项视图
    /// </summary>
    internal class ToolView_FindTool : ToolViewBase
    {
        #region 构造方法、成员

        /// <summary>
        /// Receives every lifecycle call made on this view; assigned once in the constructor.
        /// </summary>
        private IToolPresenter_FindTool toolPresenter_FindTool = null;

        private IContainer components = null;

        public ToolView_FindTool(IToolPresenter_FindTool toolPresenter_FindTool)
        {
            InitializeComponent();
            this.toolPresenter_FindTool = toolPresenter_FindTool;
        }

        #endregion

        /// <summary>
        /// 初始化工具
        /// </summary>
        public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            toolPresenter_FindTool.OnInitialTool(out needUpdateBaseDataTypeList);
        }
        /// <summary>
        /// 开启工具显示(构造过程在定义后在此可调用)
        /// </summary>
        public override void OpenTool()
        {
            // Passes this view so the presenter can act on it when the tool opens.
            toolPresenter_FindTool.OnOpenTool(this);
        }
        /// <summary>
        /// 工具关闭
        /// </summary>
        public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
        {
            // Ignores beforeAppExit and parms; whether closing is cancelled rests only on the
            // presenter's answer.
            toolPresenter_FindTool.OnCloseTool(out cancelClose);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on explicit disposal, not on the finalizer path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化界面组件
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
