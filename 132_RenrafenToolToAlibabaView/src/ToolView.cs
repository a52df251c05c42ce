/*
 * Plugin view that passes each lifecycle call to an IToolPresenter, fetched from ObjectGetter when
 * the view is built, and hands itself over where the presenter needs the view. CloseTool's parms
 * are not forwarded.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ToAlibaba.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ToAlibaba.View
{
    public partial class ToolView : ToolViewBase
    {
        private IToolPresenter _toolPresenter;
        public ToolView()
        {
            InitializeComponent();
            _toolPresenter = ObjectGetter.GetPresenter<IToolPresenter>();
        }

        #region 插件的方法

        /// <summary>
        /// The presenter fills in the list of base data types to refresh; the view only relays it.
        /// </summary>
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
            _toolPresenter.OnCloseTool(beforeAppExit, out cancelClose, this);
        }

        #endregion
    }
}
