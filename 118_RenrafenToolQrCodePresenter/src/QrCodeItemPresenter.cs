/*
 * Drives the screen that lists generated QR code records. Start saves DisplayQrCodeItems as the
 * current step and shows the records. Deletions and clearing are passed straight to the QR code
 * service. Going back or restarting is handed to the show-downloaded-items presenter, which is
 * resolved lazily.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.QrCode.IService;
using Renrafen.Tool.QrCode.IView;
using Renrafen.Tool.QrCode.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.QrCode.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.QrCode.Common;

namespace Renrafen.Tool.QrCode.Presenter
{
    public class QrCodeItemPresenter : IQrCodeItemPresenter
    {
        private IQrCodeItemServcie _qrCodeItemServcie;
        private IQrCodeItemView _qrCodeItemView;
        private IShowDownloadItemsPresenter _showPresenter;

        /// <summary>
        /// Resolved on first read and cached. There is no setter.
        /// </summary>
        public IShowDownloadItemsPresenter ShowPresenter
        {
            get
            {
                if (_showPresenter == null)
                {
                    _showPresenter = ObjectGetter.GetPresenter<IShowDownloadItemsPresenter>();
                }

                return _showPresenter;
            }
        }

        IOperateService _operateService;

        public QrCodeItemPresenter(IQrCodeItemServcie qrCodeItemServcie, IQrCodeItemView qrCodeItemView, IOperateService operateService)
        {
            _qrCodeItemServcie = qrCodeItemServcie;
            _qrCodeItemView = qrCodeItemView;
            _qrCodeItemView.Presenter = this;

            _operateService = operateService;
            _operateService.ToolCode = CommonData.ToolCode;
        }

        /// <summary>
        /// The step is saved even when there is nothing to show. A null or empty list leaves the
        /// view unshown.
        /// </summary>
        public void Start()
        {
            OperationData opeData = _operateService.GetLastStep();
            if (opeData == null)
            {
                opeData = new OperationData();
                opeData.ModifyTime = System.DateTime.Now;
                opeData.RenrafenUserName = CurrentLoginUser.UserName;
            }

            opeData.Option = (int)StepEnum.DisplayQrCodeItems;
            _operateService.AddStep(opeData);

            IList<Sp_qrcode> spList = _qrCodeItemServcie.GetSpQrCodeList();

            if (spList != null && spList.Count > 0)
            {
                _qrCodeItemView.ShowView(spList);
            }
        }

        public void DeleteSpQrCodeById(int id)
        {
            _qrCodeItemServcie.DeleteSpQrCodeById(id);
        }

        public void DeleteSpItemById(int itemid)
        {
            _qrCodeItemServcie.DeleteSpItemById(itemid);
        }

        public void ClearAllSpqrcode()
        {
            _qrCodeItemServcie.ClearAllSpqrcode();
        }

        /// <summary>
        /// Restart handling lives in the show-downloaded-items presenter; this method only forwards
        /// the call.
        /// </summary>
        public void OnRestart()
        {
            ShowPresenter.OnRestart();
        }

        /// <summary>
        /// Goes back to the previous step, the downloaded-items screen, with an empty message.
        /// </summary>
        public void OnBeforeStep()
        {
            ShowPresenter.Start(string.Empty);
        }

        public string ToolCode
        {
            get;
            set;
        }
    }
}
