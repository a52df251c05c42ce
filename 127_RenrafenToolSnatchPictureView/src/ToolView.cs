/*
 * Adapts the host's tool lifecycle to a presenter: the constructor resolves an IToolPresenter
 * once, and each override forwards its call, passing this view where the presenter needs it. The
 * list of base data types to refresh and the cancel-close flag both come back from the presenter
 * through the out parameters.
 */
using System.Collections.Generic;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.Tool.SnatchPicture.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SnatchPicture.View
{
    public partial class ToolView : ToolViewBase
    {
        private IToolPresenter _toolPresenter;

        public ToolView()
        {
            InitializeComponent();
            // Resolved here, so every lifecycle call below uses this one presenter.
            this._toolPresenter = ObjectGetter.GetPresenter<IToolPresenter>();
        }

        #region *Interface implementation*

        /// <summary>
        /// 通信模块初始化工具
        /// </summary>
        /// <param name="needUpdateBaseDataTypeList"></param>
        /// <returns></returns>
        public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            _toolPresenter.OnInitialTool(out needUpdateBaseDataTypeList, this);
        }

        /// <summary>
        /// 打开工具
        /// </summary>
        public override void OpenTool()
        {
            _toolPresenter.OnOpenTool();
        }

        /// <summary>
        /// 关闭工具
        /// </summary>
        /// <param name="beforeAppExit"></param>
        /// <param name="cancelClose"></param>
        /// <param name="parms"></param>
        public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
        {
            // Only beforeAppExit is forwarded; parms is not passed on.
            _toolPresenter.OnCloseTool(beforeAppExit, out cancelClose, this);

        }

        #endregion
    }
}
