/*
 * Sends the shared back and restart steps to this tool's presenters, which are fetched from
 * ObjectGetter on every call.
 */
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.NoFlowDelete.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.NoFlowDelete.Common
{
    /// <summary>
    /// 公共步骤回到本工具：上一步回到查找无流量商品，重新开始回到选择店铺
    /// </summary>
    public class SnatchOperate : ToolOperate
    {
        public override void LastStep()
        {
            // Going back reopens the find-no-flow-items page through Start.
            IMainNoFlowDeletePresenter presenter = ObjectGetter.GetPresenter<IMainNoFlowDeletePresenter>();
            presenter.Start();
        }

        public override void ReStart()
        {
            // Restarting shows the shop-selection main view.
            IStartNoFlowPresenter presenter = ObjectGetter.GetPresenter<IStartNoFlowPresenter>();
            presenter.ShowMainView();
        }
    }
}
