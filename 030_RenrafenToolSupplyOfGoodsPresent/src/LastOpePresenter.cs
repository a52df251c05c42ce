/*
 * Decides where the tool resumes after an earlier session, given the step that was last recorded.
 * When the user's "autoContinue" setting is on, it jumps straight into the presenter for that
 * step. Otherwise it asks its view to show the step, and the view calls back into
 * OnContinueLastStep to resume or OnNotContinue to start over at package selection. Each resume
 * path gets a presenter from ObjectGetter, sets its ToolCode from CommonData where the case does
 * so, and calls its start method.
 */
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.SupplyOfGoods.Common;
using Renrafen.Tool.SupplyOfGoods.IPresenter;
using Renrafen.Tool.SupplyOfGoods.IView;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.Tool.SupplyOfGoods.Presenter
{
    public class LastOpePresenter : ILastOpePresenter
    {
        /// <summary>
        /// The view is the only state this presenter keeps, and it is fixed at construction.
        /// </summary>
        private ILastOpeView _lastOpeView;

        public LastOpePresenter(ILastOpeView lastOpeView)
        {
            _lastOpeView = lastOpeView;
            // Registering this presenter on the view lets the view's choices route back to
            // OnContinueLastStep and OnNotContinue.
            _lastOpeView.Presenter = this;
        }

        /// <summary>
        /// 显示上次操作信息
        /// </summary>
        public void ShowLastOpe(StepEnum step)
        {
            // Reads the per-tool "autoContinue" entry under AppConfig, with "false" as the
            // fallback, so a missing setting means the user is asked rather than resumed
            // automatically.
            bool autoContinue = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "autoContinue", "false"));
            if (autoContinue)
            {
                // The return keeps the view from also being shown after an automatic resume.
                OnContinueLastStep(step);
                return;
            }
            _lastOpeView.ShowView(step);
        }

        public void OnContinueLastStep(StepEnum step)
        {
            // Each case maps a saved step to the presenter that owns that stage of the workflow.
            switch (step)
            {
                case StepEnum.ChooseShop:
                    IChooseShopPresenter temp1 = ObjectGetter.GetPresenter<IChooseShopPresenter>();
                    temp1.ToolCode = CommonData.ToolCode;
                    temp1.Start();
                    break;
                // Unlike most other cases, this presenter is started without being given ToolCode.
                case StepEnum.ShowDownloadItem:
                    IShowDownloadItemsPresenter temp3 = ObjectGetter.GetPresenter<IShowDownloadItemsPresenter>();
                    temp3.Start();
                    break;
                case StepEnum.SetTransSort:
                    ISetTransSortPresenter temp4 = ObjectGetter.GetPresenter<ISetTransSortPresenter>();
                    temp4.ToolCode = CommonData.ToolCode;
                    temp4.Start();
                    break;
                case StepEnum.SetFreight:
                    ITransDetailPresenter temp5 = ObjectGetter.GetPresenter< ITransDetailPresenter>();
                    temp5.ToolCode = CommonData.ToolCode;
                    temp5.Start();
                    break;
                // SetTransPro and ExportFailure fall through to the same branch, so both resume at
                // the export-package stage.
                case StepEnum.SetTransPro:
                case StepEnum.ExportFailure:
                    IExportPackagePresenter temp6 = ObjectGetter.GetPresenter<IExportPackagePresenter>();
                    temp6.ToolCode = CommonData.ToolCode;
                    temp6.Start();
                    break;
                case StepEnum.UploadResult:
                    IUploadResultPresenter temp7 = ObjectGetter.GetPresenter<IUploadResultPresenter>();
                    temp7.ToolCode = CommonData.ToolCode;
                    temp7.Start();
                    break;
                case StepEnum.FinishImport:
                    IImportRenrafenPresenter temp9 = ObjectGetter.GetPresenter<IImportRenrafenPresenter>();
                    temp9.ToolCode = CommonData.ToolCode;
                    temp9.Start();
                    break;
                case StepEnum.FinishImportLorraro:
                    IImportLorraroPresenter temp10 = ObjectGetter.GetPresenter<IImportLorraroPresenter>();
                    temp10.ToolCode = CommonData.ToolCode;
                    temp10.Start();
                    break;
                //新波次功能外部导入数据阶段
                case StepEnum.NewPackGetOuterDataSet:
                    INewUploadDataSetPresenter temp11 = ObjectGetter.GetPresenter<INewUploadDataSetPresenter>();
                    temp11.ToolCode = CommonData.ToolCode;
                    temp11.Start();
                    break;
                //新波次功能外部匹配物流
                case StepEnum.NewPackGetOuterResult:
                    INewUploadResultPresenter temp12 = ObjectGetter.GetPresenter<INewUploadResultPresenter>();
                    temp12.ToolCode = CommonData.ToolCode;
                    temp12.Start();
                    break;
                // Uses the same presenter type as NewPackGetOuterResult but enters through
                // ResultStart instead of Start.
                case StepEnum.NewPackFinish:
                    INewUploadResultPresenter temp13 = ObjectGetter.GetPresenter<INewUploadResultPresenter>();
                    temp13.ToolCode = CommonData.ToolCode;
                    temp13.ResultStart();
                    break;

                // Any step value not listed above falls back to package selection, the same entry
                // point OnNotContinue uses.
                default:
                    ISelectPackagePresenter temp8 = ObjectGetter.GetPresenter<ISelectPackagePresenter>();
                    temp8.Start();
                    break;
            }
        }

        /// <summary>
        /// Declining to resume starts package selection, the same start as the default branch of
        /// OnContinueLastStep.
        /// </summary>
        public void OnNotContinue()
        {
            ISelectPackagePresenter temp = ObjectGetter.GetPresenter<ISelectPackagePresenter>();
            temp.Start();
        }
    }
}
