/*
 * Declares the about presenter's single parameterless Start entry point on IPresenterBase.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IPresenter
{
    internal interface IAboutPresenter : IPresenterBase
    {
        void Start();
    }
}
