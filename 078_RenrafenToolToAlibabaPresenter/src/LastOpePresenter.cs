/*
 * Resumes this tool's saved workflow step, either at once when the user's autoContinue setting is
 * true, or after asking through the view. The view calls back OnContinueLastOperation with the
 * chosen step, or OnRestart to begin again. Each step opens its own presenter's Start, and the
 * presenters shared with other tools are given this tool's code first.
 */
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ToAlibaba.Common;
using Renrafen.Tool.ToAlibaba.IPresenter;
using Renrafen.Tool.ToAlibaba.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ToAlibaba.Presenter
{
    /// <summary>
    /// 继续上次操作：设置了自动继续时直接进入上次保存的步骤，否则询问是继续还是重新开始
    /// </summary>
    public class LastOpePresenter : ILastOpePresenter
    {
        private ILastOpeView _lastOpeView;

        public LastOpePresenter(ILastOpeView lastOpeView)
        {
            _lastOpeView = lastOpeView;
            _lastOpeView.Presenter = this;
        }

        public void StartView(StepEnum stepEnum)
        {
            // The setting is read per user from the AppConfig section for this tool, and defaults
            // to "false" when missing.
            bool autoContinue = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "autoContinue", "false"));
            if (autoContinue)
            {
                OnContinueLastOperation(stepEnum);
            }
            else
            {
                // The view gets the step so that it can pass it back to OnContinueLastOperation.
                _lastOpeView.ShowView(stepEnum);
            }
        }

        /// <summary>
        /// 进入保存的步骤；本工具的步骤（下载、抓取到的商品）由本工具的展示器继续，其后的公共步骤由公共模块继续
        /// </summary>
        public void OnContinueLastOperation(StepEnum stepEnum)
        {
            switch (stepEnum)
            {
                case StepEnum.DownLoad:
                    ObjectGetter.GetPresenter<IDownloadItemsPresrnter>().Start();
                    break;
                case StepEnum.ShowDownLoadItem:
                    // The download step is skipped and the fetched items are shown with an empty
                    // message.
                    ObjectGetter.GetPresenter<IShowDownloadItemsPresenter>().Start(string.Empty);
                    break;
                case StepEnum.ChooseShop:
                    // Each shared presenter needs ToolCode set before Start, so that it works on
                    // this tool's data.
                    IChooseShopForAlibabaPresenter chooseShopPresenter = ObjectGetter.GetPresenter<IChooseShopForAlibabaPresenter>();
                    chooseShopPresenter.ToolCode = CommonData.ToolCode;
                    chooseShopPresenter.Start();
                    break;
                case StepEnum.SetTransSort:
                    ISetTransSortPresenter setTransSortPresenter = ObjectGetter.GetPresenter<ISetTransSortPresenter>();
                    setTransSortPresenter.ToolCode = CommonData.ToolCode;
                    setTransSortPresenter.Start();
                    break;
                case StepEnum.TransDetail:
                    ITransDetailPresenter transDetailPresenter = ObjectGetter.GetPresenter<ITransDetailPresenter>();
                    transDetailPresenter.ToolCode = CommonData.ToolCode;
                    transDetailPresenter.Start();
                    break;
                case StepEnum.UploadResult:
                    IUploadResultPresenter uploadResultPresenter = ObjectGetter.GetPresenter<IUploadResultPresenter>();
                    uploadResultPresenter.ToolCode = CommonData.ToolCode;
                    uploadResultPresenter.Start();
                    break;
                // Both export steps open the same export presenter.
                case StepEnum.ExportPackageA:
                case StepEnum.ExportPackageB:
                    IExportPackagePresenter exportPackagePresenter = ObjectGetter.GetPresenter<IExportPackagePresenter>();
                    exportPackagePresenter.ToolCode = CommonData.ToolCode;
                    exportPackagePresenter.Start();
                    break;
                default:
                    // Any other step, including one not listed above, starts the item selection
                    // over through Start rather than ReStart.
                    ObjectGetter.GetPresenter<IChooseItemPresenter>().Start();
                    break;
            }
        }

        /// <summary>
        /// 重新开始：选择商品展示器清空商品和步骤后重新显示
        /// </summary>
        public void OnRestart()
        {
            ObjectGetter.GetPresenter<IChooseItemPresenter>().ReStart();
        }
    }
}
