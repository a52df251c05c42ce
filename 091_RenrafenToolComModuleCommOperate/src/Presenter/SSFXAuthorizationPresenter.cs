/*
 * Lets the user authorize 1688 distribution. It gets the login address from ToolServer.SSFX and
 * passes it, the online key and any error text to the view. The view returns the user's secret
 * through its out parameter.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IView;

namespace Renrafen.Tool.ComModule.CommOperate.Presenter
{
    /// <summary>
    /// 1688分销（SSFX）授权：显示授权地址，由用户填入授权后得到的密钥
    /// </summary>
    public class SSFXAuthorizationPresenter : CommonBasePresenter, ISSFXAuthorizationPresenter
    {
        private ISSFXAuthorizationView _authorizationView;

        public SSFXAuthorizationPresenter(ISSFXAuthorizationView authorizationView)
        {
            _authorizationView = authorizationView;
        }

        /// <summary>
        /// 为商品所属的1688帐号取得授权密钥；用户取消时 userSecret 为空
        /// </summary>
        public void StartSSFXAuth(string onlinekey, out string userSecret)
        {
            // When SSFX is missing or returns no address, authUrl is empty and the error text is
            // set. The view is still shown, so it must cope with an empty address.
            string authUrl = ToolServer.SSFX == null ? string.Empty : ToolServer.SSFX.GetSSFXLoginUrl();
            string errorMsg = string.IsNullOrEmpty(authUrl) ? "未能取得分销授权地址" : string.Empty;
            _authorizationView.SSFXAuthViewShow(authUrl, onlinekey, errorMsg, out userSecret);
        }
    }
}
