/*
 * Decides where the tool resumes. StartView reads the user's autoContinue setting and either jumps
 * straight to the stored step or shows the last-operation view. That view's choice comes back
 * through OnContinueLastOperation or OnRestart. Step presenters are resolved lazily from
 * ObjectGetter on first use and then cached. OnRestart wipes items, saved steps and QR code
 * records before starting item selection again.
 */
using Renrafen.Tool.QrCode.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.QrCode.IView;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using Renrafen.Tool.QrCode.Common;

namespace Renrafen.Tool.QrCode.Presenter
{
    public class OperatePresenter : ILastOpePresenter
    {
        IOperateService _operateService;
        ISpItemService _spItemService;
        ILastOpeView _lastOpeView;
        private IChooseItemPresenter _chooseItemsPresenter;
        private IDownloadItemsPresrnter _downloadItemsPresrnter;
        private IShowDownloadItemsPresenter _showDownloadItemsPresenter;
        private IQrCodeItemPresenter _qrCodeItemPresenter;

        /// <summary>
        /// Registers itself with the view so the view's continue and restart choices call back
        /// here. Both services are given the tool code.
        /// </summary>
        public OperatePresenter(IOperateService operateService, ISpItemService spItemService, ILastOpeView lastOpeView)
        {
            _lastOpeView = lastOpeView;
            _operateService = operateService;
            _operateService.ToolCode = CommonData.ToolCode;

            _spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;

            _lastOpeView.Presenter = this;
        }

        /// <summary>
        /// Resolved on first read and cached. The setter lets a caller supply its own instance.
        /// </summary>
        public IChooseItemPresenter ChooseItemsPresenter
        {
            get
            {
                if (_chooseItemsPresenter == null)
                {
                    _chooseItemsPresenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
                }

                return _chooseItemsPresenter;
            }
            set
            {
                _chooseItemsPresenter = value;
            }
        }

        public IDownloadItemsPresrnter DownloadItemsPresrnter
        {
            get
            {
                if (_downloadItemsPresrnter == null)
                {
                    _downloadItemsPresrnter = ObjectGetter.GetPresenter<IDownloadItemsPresrnter>();
                }

                return _downloadItemsPresrnter;
            }
            set
            {
                _downloadItemsPresrnter = value;
            }
        }

        public IShowDownloadItemsPresenter ShowDownloadItemsPresenter
        {
            get
            {
                if (_showDownloadItemsPresenter == null)
                {
                    _showDownloadItemsPresenter = ObjectGetter.GetPresenter<IShowDownloadItemsPresenter>();
                }

                return _showDownloadItemsPresenter;
            }
            set
            {
                _showDownloadItemsPresenter = value;
            }
        }

        /// <summary>
        /// Unlike the other step presenters this one has no setter, so the value always comes from
        /// ObjectGetter.
        /// </summary>
        public IQrCodeItemPresenter QrCodeItemPresenter
        {
            get
            {
                if (_qrCodeItemPresenter == null)
                {
                    _qrCodeItemPresenter = ObjectGetter.GetPresenter<IQrCodeItemPresenter>();
                }
                return _qrCodeItemPresenter;
            }
        }


        /// <summary>
        /// The setting is read on every call, with "false" passed as its default string. When it is
        /// true, the last-operation view is skipped and the stored step is resumed directly.
        /// </summary>
        public void StartView(StepEnum stepEnum)
        {
            bool autoContinue = Renrafen.CommonUtil.DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "autoContinue", "false"));

            if (autoContinue)
            {
                this.OnContinueLastOperation(stepEnum);
            }
            else
            {
                _lastOpeView.ShowView(stepEnum);
            }

        }

        /// <summary>
        /// Initial, ChooseItems and any step not listed all go to item selection; ShowDownloadItems
        /// starts with an empty message. The view reference is then dropped, so LastOpeView returns
        /// null afterwards.
        /// </summary>
        public void OnContinueLastOperation(StepEnum stepEnum)
        {
            //show View
            switch (stepEnum)
            {
                case StepEnum.Initial:
                    ChooseItemsPresenter.Start();
                    break;
                case StepEnum.ChooseItems:
                    ChooseItemsPresenter.Start();
                    break;
                case StepEnum.DownloadItems:
                    DownloadItemsPresrnter.Start();
                    break;
                case StepEnum.ShowDownloadItems:
                    ShowDownloadItemsPresenter.Start(string.Empty);
                    break;
                case StepEnum.DisplayQrCodeItems:
                    QrCodeItemPresenter.Start();
                    break;
                default:
                    ChooseItemsPresenter.Start();
                    break;
            }

            _lastOpeView = null;
        }

        /// <summary>
        /// Clearing runs before ChooseItemsPresenter.Start so the selection screen opens with no
        /// items, steps or QR code records left from the earlier run.
        /// </summary>
        public void OnRestart()
        {
            //step by step clear data
            _spItemService.ClearAll();
            _operateService.ClearAllStep();
            QrCodeItemPresenter.ClearAllSpqrcode();

            ChooseItemsPresenter.Start();
        }


        public UserControl LastOpeView
        {
            get
            {
                return _lastOpeView as UserControl;
            }
        }
    }
}
