/*
 * Overrides two ToolOperate steps so that each gets a presenter from ObjectGetter and calls its
 * Start: LastStep uses IShowDownloadItemsPresenter and ReStart uses ISelectPackagePresenter.
 */
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.UploadToTB.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadToTB.Common
{
    public class TransPackageOperate : ToolOperate
    {
        public override void LastStep()
        {
            IShowDownloadItemsPresenter presenter = ObjectGetter.GetPresenter<IShowDownloadItemsPresenter>();
            presenter.Start();
        }

        public override void ReStart()
        {
            ISelectPackagePresenter presenter = ObjectGetter.GetPresenter<ISelectPackagePresenter>();
            presenter.Start();
        }
    }
}
