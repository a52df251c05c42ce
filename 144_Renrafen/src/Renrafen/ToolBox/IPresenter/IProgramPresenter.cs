/*
 * Presenter entry contract with one Start taking a string array.
 */
namespace Renrafen.ToolBox.IPresenter
{
    using Renrafen.ToolBox.Common;

    public interface IProgramPresenter : IPresenterBase
    {
        void Start(string[] args);
    }
}
