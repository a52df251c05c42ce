using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.UploadToTB.IPresenter;

namespace Renrafen.Tool.UploadToTB.View
{
    public class ToolView : ToolViewBase
    {
        #region Designer

        private IContainer components;

        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Constructors

        public ToolView()
        {
            InitializeComponent();
            // Resolved once, after the designer setup, and never reassigned; every host event
            // below forwards to this instance, so it must exist before the host calls InitialTool.
            _toolPresenter = ObjectGetter.GetPresenter<IToolPresenter>();
        }

        #endregion

        #region Override Tool Event

        public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            // The presenter fills the refresh list.
            _toolPresenter.OnInitialTool(out needUpdateBaseDataTypeList, this);
        }

        public override void OpenTool()
        {
            _toolPresenter.OnOpenTool();
        }

        public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
        {
            // Whether closing is cancelled is decided entirely by the presenter through the out
            // parameter.
            _toolPresenter.OnCloseTool(beforeAppExit, out cancelClose, this);
        }

        #endregion

        #region Normal Event And Private Fields

        private IToolPresenter _toolPresenter;

        #endregion


    }
}
