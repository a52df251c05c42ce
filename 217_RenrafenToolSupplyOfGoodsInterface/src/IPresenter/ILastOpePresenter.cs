/*
 * Presenter contract for the page shown when the last operation was left unfinished. The user
 * either resumes at the given step or starts over.
 */
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SupplyOfGoods.IPresenter
{
    /// <summary>
    /// 上次操作未完成：继续或重新开始
    /// </summary>
    public interface ILastOpePresenter : IPresenterBase
    {
        void ShowLastOpe(StepEnum step);

        void OnContinueLastStep(StepEnum step);

        void OnNotContinue();
    }
}
