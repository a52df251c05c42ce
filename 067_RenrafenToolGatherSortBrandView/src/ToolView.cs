/*
 * A Windows Forms tool view that passes the host's initialize, open and close calls to a presenter
 * fetched once in the constructor. For initialize and close it also passes itself, and the
 * presenter fills in the out results.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.GatherSortBrand.IPresenter;

namespace Renrafen.Tool.GatherSortBrand.View
{
    public class ToolView : ToolViewBase
    {
        private IContainer components;

        private IToolPresenter _toolPresenter;

        protected override void Dispose(bool disposing)
        {
            // The disposing flag is false on the finalizer path, where managed components must not
            // be touched.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }

        public ToolView()
        {
            InitializeComponent();
            // The presenter is resolved once here and reused by every lifecycle override below.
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

        public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
        {
            // The parms array is not forwarded, and only the presenter decides cancelClose.
            _toolPresenter.OnCloseTool(beforeAppExit, out cancelClose, this);
        }

    }
}
