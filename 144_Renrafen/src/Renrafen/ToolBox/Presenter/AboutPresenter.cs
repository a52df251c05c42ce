/*
 * Presenter for the about dialog. It holds the view and the upgrade service passed to its
 * constructor, and when Start runs it shows the dialog with the tool code from the service and a
 * site address.
 */
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Business.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;

namespace Renrafen.ToolBox.Presenter
{
    /// <summary>
    /// 显示界面的Presenter
    /// </summary>
    internal class AboutPresenter : IAboutPresenter
    {
        IUpgradeToolBoxService _upgradeToolService = null;
        IAboutView _aboutView = null;
        public AboutPresenter(IAboutView aboutView,IUpgradeToolBoxService upgradeToolService)
        {
            _upgradeToolService = upgradeToolService;
            _aboutView = aboutView;
        }

        #region IPresenterBase 成员

        /// <summary>
        /// DomainSetting.WWW is used when it is set; a null or empty value falls back to a fixed
        /// address.
        /// </summary>
        public void Start()
        {
            string waiWang = DomainSetting.WWW;
            if (string.IsNullOrEmpty(waiWang))
            {
                waiWang = "http://www.toolbox.example";
            }
            string toolCode = null;
            string versionNo = null;
            // The tool code comes back through the out parameter and is passed on to the view.
            string sdkCodeVersion = _upgradeToolService.GetToolBoxCode(out toolCode, out versionNo);
            _aboutView.ShowUseDialog(toolCode, waiWang);
        }

        #endregion
    }
}
