/*
 * Minimal view contract with a single member, ShowView, and no presenter.
 */
namespace Renrafen.Tool.ComModule.CommOperate.IView
{
    public interface IAdJustToolSpeedView
    {
        void ShowView();
    }
}
