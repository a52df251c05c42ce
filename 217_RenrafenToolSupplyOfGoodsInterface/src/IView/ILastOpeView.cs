/*
 * View contract for the unfinished-last-operation page. It holds its presenter and shows itself
 * for the step that was left incomplete.
 */
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.SupplyOfGoods.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SupplyOfGoods.IView
{
    /// <summary>
    /// 上次操作未完成页面
    /// </summary>
    public interface ILastOpeView : IViewBase
    {
        ILastOpePresenter Presenter { get; set; }

        void ShowView(StepEnum step);
    }
}
