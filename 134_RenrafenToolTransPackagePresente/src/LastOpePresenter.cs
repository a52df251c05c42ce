/*
 * Resumes a saved workflow step. ShowLastOpe jumps straight to that step when the autoContinue
 * user option converts to true. Otherwise it shows the view with the step so the user can decide.
 * OnContinueLastStep maps each step to the presenter that begins it, and OnNotContinue starts over
 * at package selection.
 */
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.TransPackage.Common;
using Renrafen.Tool.TransPackage.IPresenter;
using Renrafen.Tool.TransPackage.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.TransPackage.Presenter
{
    public class LastOpePresenter : ILastOpePresenter
    {
        private ILastOpeView _lastOpeView = null;
        /// <summary>
        /// Links the view back to this presenter.
        /// </summary>
        public LastOpePresenter(ILastOpeView lastOpeView)
        {
            this._lastOpeView = lastOpeView;
            this._lastOpeView.Presenter = this;
        }

        public void ShowLastOpe(StepEnum step)
        {
            // Reads the autoContinue option for this tool from the AppConfig user settings.
            string IsOption = ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "autoContinue", "false");
            bool IsContinue = DataConvert.ToBoolean(IsOption);
            // Only a value that DataConvert turns into true skips the view; any other value leads
            // to the prompt.
            if (IsContinue == true)
            {
                OnContinueLastStep(step);//则自动跳转上次保存步骤
            }
            else
            {
                // Hands the saved step to the view instead of resuming automatically.
                this._lastOpeView.ShowView(step);
            }
        }
        public void OnContinueLastStep(StepEnum step)
        {
            // Each case resolves its presenter through ObjectGetter and calls Start. Most cases
            // set CommonData.ToolCode on the presenter first.
            switch (step)
            {
                case StepEnum.ChooseShop:
                    IChooseShopPresenter ipresenter = ObjectGetter.GetPresenter<IChooseShopPresenter>();
                    ipresenter.ToolCode = CommonData.ToolCode;
                    ipresenter.Start();
                    break;
                // This case and the default case call Start without assigning ToolCode on the
                // presenter.
                case StepEnum.ShowDownLoadItem:
                    IShowDownloadItemsPresenter showDownloadItemsPresenter = ObjectGetter.GetPresenter<IShowDownloadItemsPresenter>();
                    showDownloadItemsPresenter.Start();

                    break;
                case StepEnum.SetTransSort:
                    ISetTransSortPresenter isetTransSortPresenter = ObjectGetter.GetPresenter<ISetTransSortPresenter>();
                    isetTransSortPresenter.ToolCode = CommonData.ToolCode;
                    isetTransSortPresenter.Start();
                    break;
                case StepEnum.TransDetail:
                    ITransDetailPresenter itransDetailPresenter = ObjectGetter.GetPresenter<ITransDetailPresenter>();
                    itransDetailPresenter.ToolCode = CommonData.ToolCode;
                    itransDetailPresenter.Start();
                    break;
                // Both export steps resume at the same export presenter.
                case StepEnum.ExportPackageA:
                case StepEnum.ExportPackageB:
                    IExportPackagePresenter iexportPackageAPresenter = ObjectGetter.GetPresenter<IExportPackagePresenter>();
                    iexportPackageAPresenter.ToolCode = CommonData.ToolCode;
                    iexportPackageAPresenter.Start();
                    break;
                case StepEnum.UploadResult:
                    IUploadResultPresenter iuploadResultPresenter = ObjectGetter.GetPresenter<IUploadResultPresenter>();
                    iuploadResultPresenter.ToolCode = CommonData.ToolCode;
                    iuploadResultPresenter.Start();
                    break;
                case StepEnum.ImportB:
                    IImportRenrafenPresenter iimportRenrafenPPresenter = ObjectGetter.GetPresenter<IImportRenrafenPresenter>();
                    iimportRenrafenPPresenter.ToolCode = CommonData.ToolCode;
                    iimportRenrafenPPresenter.Start();
                    break;
                case StepEnum.ImportP:
                    IImportLorraroPresenter iimportLorraroPPresenter = ObjectGetter.GetPresenter<IImportLorraroPresenter>();
                    iimportLorraroPPresenter.ToolCode = CommonData.ToolCode;
                    iimportLorraroPPresenter.Start();
                    break;
                // Any step not listed above starts over at package selection, the same as
                // OnNotContinue.
                default:
                    ISelectPackagePresenter iselectPackagePresenter = ObjectGetter.GetPresenter<ISelectPackagePresenter>();
                    iselectPackagePresenter.Start();
                    break;
            }
        }
        /// <summary>
        /// Starts package selection without assigning a tool code to that presenter.
        /// </summary>
        public void OnNotContinue()
        {
            ISelectPackagePresenter iselectPresenter = ObjectGetter.GetPresenter<ISelectPackagePresenter>();
            iselectPresenter.Start();
        }
    }
}
