/*
 * A Windows Forms tool view that hands its lifecycle calls (initialize, open, close) to a
 * presenter obtained from ObjectGetter in the constructor, passing itself where the presenter
 * takes the view. It owns a component container, which it releases when the control is disposed.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using RenrafenCommonUtil;
using Renrafen.ToolBox.Controls;
using Renrafen.Tool.Weidian.IPresenter;

namespace Renrafen.Tool.Weidian.View
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
    public class ToolView : ToolViewBase
    {
        private IToolPresenter _toolPresenter;

        private IContainer components;

        // ReSharper disable once MemberCanBeProtected.Global
        public ToolView()
        {
            InitializeComponent();
            // The presenter is fetched after InitializeComponent, and every lifecycle override
            // calls through this field.
            _toolPresenter = ObjectGetter.GetPresenter<IToolPresenter>();
        }

        public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            _toolPresenter.OnInitialTool(out needUpdateBaseDataTypeList, this);
        }

        public override void OpenTool()
        {
            _toolPresenter.OnOpenTool();
        }


        /// <summary>
        /// Only beforeAppExit and this view reach the presenter, which sets cancelClose; parms is
        /// not forwarded.
        /// </summary>
        public override void CloseTool(bool beforeAppExit, out bool cancelClose,params string[] parms)
        {
            _toolPresenter.OnCloseTool(beforeAppExit, out cancelClose, this);
        }

        protected override void Dispose(bool disposing)
        {
            // The null check covers disposal before InitializeComponent has created the container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
