/*
 * Declares a presenter contract with one parameterless void member, SpeedSetShowView.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IPresenter
{
	/// <summary>
	/// 快捷调整工具 Presenter接口
	/// </summary>
    public interface IAdJustToolSpeedPresenter : ICommonPresenterBase
    {
        void SpeedSetShowView();
    }
}
