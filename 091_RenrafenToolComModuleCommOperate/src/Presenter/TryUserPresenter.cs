/*
 * Runs the trial-use prompt and the order link for the current ToolCode. The constructor links the
 * view back to this presenter and registers the service with the base presenter. IsShowTryUse asks
 * the service whether to prompt and, only when it says yes, hands the filled view entity to the
 * view's dialog. OnOpenOrderUrl picks where the order link comes from and opens the result in the
 * default browser.
 */
using System;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.ToolBox.Controls.View;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.CommOperate.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.CommOperate.Presenter
{
    public class TryUserPresenter : CommonBasePresenter, ITryUsePresenter
    {
        private ITryUseService _tryUseService;
        private ITryUseView _tryUseView;

        public TryUserPresenter(ITryUseService tryUseService, ITryUseView tryUseView)
        {
            _tryUseView = tryUseView;
            // The view gets its presenter before the service is registered, so the view can call
            // back into this object from then on.
            _tryUseView.Presenter = this;

            _tryUseService = tryUseService;
            RegisterService(_tryUseService);
        }

        /// <summary>
        /// 是否弹出购买界面
        /// </summary>
        public bool IsShowTryUse()
        {
            TryUseViewEntity viewEntity;
            // The service fills viewEntity through the out parameter; it is only read when the
            // result is true.
            bool reuslt = _tryUseService.IsShowTryUse(ToolCode, out viewEntity);

            if (reuslt)
            {
                _tryUseView.ShowUseDialog(viewEntity);
            }

            return reuslt;
        }

        public void OnOpenOrderUrl(string serviceCode, bool childServiceFirst)
        {
            string url = string.Empty;
            // Only the main code "TOOLBOX" builds the pay link through the service; every other
            // main code takes the order page from ToolServer.RenrafenData.
            if (ToolServer.MainCode.Trim().Equals("TOOLBOX"))
            {
                url = _tryUseService.GetPayUrl(serviceCode);

                // An empty pay link skips the orderType edit and is still passed to the browser
                // call at the end.
                if (!string.IsNullOrEmpty(url))
                {
                    if (childServiceFirst)
                    {
                        // Any orderType already in the link is removed first, so adding the value
                        // "1" leaves one orderType entry rather than two.
                        url = UrlUtil.RemoveParmFromUrl(url, "orderType");
                        url = UrlUtil.AddParmToUrl(url, "orderType", "1");
                    }
                }
            }
            else
            {
                url = ToolServer.RenrafenData.GetOrderServicePage(serviceCode);
            }

            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
    }
}
