/*
 * Overrides two ToolOperate hooks so that each resolves a presenter through ObjectGetter and calls
 * Start on it.
 */
using Renrafen.Tool.TransPackage.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.TransPackage.Common
{
    public class TransPackageOperate : Renrafen.Tool.ComModule.CommOperate.Common.ToolOperate
    {
        public override void LastStep()
        {
            // Each call looks the presenter up again, because this class keeps no reference to it.
            var presenter = ObjectGetter.GetPresenter<IShowDownloadItemsPresenter>();
            presenter.Start();
        }

        public override void ReStart()
        {
            var presenter = ObjectGetter.GetPresenter<ISelectPackagePresenter>();
            presenter.Start();
        }
    }
}
