/*
 * Exposes the two user-info operations of IAPITaobaoUserService, get and update by shop id, by
 * forwarding to the service set in the constructor.
 */
using Top.Api.Util;

using Top.Api;
using Top.Api.Response;
using Top.Api.Request;

using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IService.ToolServer.Taobao;

namespace Renrafen.ToolBox.Presenter.ToolServer.Taobao
{
    internal class APITaobaoUser : IAPITaobaoUser
    {
        private IAPITaobaoUserService _aPITaobaoUserService = null;

        public APITaobaoUser(IAPITaobaoUserService aPITaobaoUserService)
        {
            _aPITaobaoUserService = aPITaobaoUserService;
        }

        #region IAPITaobaoUser 成员

        public string GetTaobaoUserInfoFromBt(int shopId)
        {
            return _aPITaobaoUserService.GetTaobaoUserInfoFromBt(shopId);
        }

        /// <summary>
        /// Returns nothing, so success or failure can only surface as an exception from the
        /// service.
        /// </summary>
        public void UpdateTaobaoUserInfoFromBt(int shopId)
        {
            _aPITaobaoUserService.UpdateTaobaoUserInfoFromBt(shopId);
        }

        #endregion
    }
}
