/*
 * Presenter for the download-range step. Start records StepEnum.DownloadSet through the shop copy
 * service and then shows the view; NextStep and LastStep move forward to the download-other
 * presenter or back to the source-shop presenter via ReStart. Button handlers open the
 * forbidden-term and custom-code presenters, add or list shops through IShopData, and start the
 * export presenter. The four neighbouring presenters are fetched from ObjectGetter on first use
 * and kept in their fields.
 */
using System.Collections.Generic;
using Renrafen.Tool.BookGather.IView;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.BookGather.IService;
using System.Windows.Forms;
using Renrafen.Tool.BookGather.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;

namespace Renrafen.Tool.BookGather.Presenter
{
    /// <summary>
    /// 设置下载范围
    /// </summary>
    public class DownloadSetPresenter : IDownloadSetPresenter
    {
        private IDownloadSetView _downloadSetView;
        private IShopData _shopData;
        private IShopCopyCommonService _shopCopyCommonService;
        private IDownloadOtherPresenter _downloadOtherPresenter;
        private IForbiddenTermSetPresenter _forbiddenTermSetPresenter;
        private ICustomCodeSetPresenter _customCodeSetPresenter;
        private IChooseSourcesShopPresenter _chooseSourcesShopPresenter;

        public DownloadSetPresenter(IDownloadSetView downloadSetView, IShopData shopData, IShopCopyCommonService shopCopyCommonService)
        {
            _shopCopyCommonService = shopCopyCommonService;
            _downloadSetView = downloadSetView;
            _shopData = shopData;
        }

        public IDownloadOtherPresenter DownloadOtherPresenter
        {
            get
            {
                // The first read resolves and caches; the three properties that follow use the
                // same pattern, so each neighbour is fetched at most once per
                // DownloadSetPresenter.
                if (_downloadOtherPresenter == null)
                {
                    _downloadOtherPresenter = ObjectGetter.GetPresenter<IDownloadOtherPresenter>();
                }
                return _downloadOtherPresenter;
            }
        }

        public IForbiddenTermSetPresenter ForbiddenTermSetPresenter
        {
            get
            {
                if (_forbiddenTermSetPresenter == null)
                {
                    _forbiddenTermSetPresenter = ObjectGetter.GetPresenter<IForbiddenTermSetPresenter>();
                }
                return _forbiddenTermSetPresenter;
            }
        }

        public ICustomCodeSetPresenter CustomCodeSetPresenter
        {
            get
            {
                if (_customCodeSetPresenter == null)
                {
                    _customCodeSetPresenter = ObjectGetter.GetPresenter<ICustomCodeSetPresenter>();
                }
                return _customCodeSetPresenter;
            }
        }

        public IChooseSourcesShopPresenter ChooseSourcesShopPresenter
        {
            get
            {
                if (_chooseSourcesShopPresenter == null)
                {
                    _chooseSourcesShopPresenter = ObjectGetter.GetPresenter<IChooseSourcesShopPresenter>();
                }
                return _chooseSourcesShopPresenter;
            }
        }

        /// <summary>
        /// 开始
        /// </summary>
        public void Start()
        {
            // UpdateOperation runs first, so the stored step already reads DownloadSet by the time
            // ShowView is called.
            _shopCopyCommonService.UpdateOperation(StepEnum.DownloadSet);
            _downloadSetView.ShowView();
        }

        /// <summary>
        /// 下一步
        /// </summary>
        public void NextStep()
        {
            DownloadOtherPresenter.Start();
        }


        /// <summary>
        /// 上一步
        /// </summary>
        public void LastStep()
        {
            // Goes back with ReStart, not with Start as ChooseItemPresenter.LastStep does.
            ChooseSourcesShopPresenter.ReStart();
        }

        /// <summary>
        /// 禁用词设置
        /// </summary>
        public void OnForbiddenTermSetClick()
        {
            ForbiddenTermSetPresenter.Show();
        }

        /// <summary>
        /// 自定义编码设置
        /// </summary>
        public string OnCustomCodeSetClick()
        {
            // Returns the string from the custom-code presenter's Start unchanged.
            return CustomCodeSetPresenter.Start();
        }

        /// <summary>
        /// 添加新的店铺
        /// </summary>
        public void OnAddShopClick(int sysId)
        {
            // A positive sysId adds shops for that one system as a single-element array, e.g. 7
            // becomes { 7 }; zero or a negative value falls through to AddNewShop, which takes no
            // sysId.
            if (sysId > 0)
            {
                _shopData.AddNewShopBySys(new int[] { sysId });
            }
            else
            {
                _shopData.AddNewShop();
            }
        }

        /// <summary>
        /// 导出按钮点击事件
        /// </summary>
        public void OnExportClick(int sysId)
        {
            // Unlike the neighbours above, the export presenter is requested from ObjectGetter on
            // every click rather than kept in a field.
            IExportTaobaoSetPresenter presenter = ObjectGetter.GetPresenter<IExportTaobaoSetPresenter>();
            presenter.Start(sysId);
        }

        /// <summary>
        /// 根据sysId获取对应的店铺名词
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shop> ListShopBySysId(int sysId)
        {
            // Wraps the single sysId in a one-element array, the same shape that OnAddShopClick
            // uses.
            return _shopData.GetShopsBySys(new int[] { sysId });
        }

        /// <summary>
        /// 保存用户导出目标信息
        /// </summary>
        /// <param name="operationData"></param>
        public void SaveShopExportTo(OperationData operationData)
        { 
          
        }

        /// <summary>
        /// 更新店铺
        /// </summary>
        /// <param name="data"></param>
        public void UpdateOperationData(OperationData data)
        {
            // Passes the data straight to the download-other presenter; this class keeps no copy
            // of it.
            DownloadOtherPresenter.UpdateOperationData(data);
        }

    }
}
