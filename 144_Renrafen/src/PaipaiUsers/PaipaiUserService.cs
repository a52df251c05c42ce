/*
 * Forwards Paipai user queries (receiver address lists and user detail info) from
 * Renrafen.ToolBox.Tool.IAPIPaipaiUser to a PaipaiUserApi.IPaipaiUserService, passing each request
 * and shop id through unchanged.
 */
namespace PaipaiUsers
{
    internal class PaipaiUserService : Renrafen.ToolBox.Tool.IAPIPaipaiUser
    {
        /// <summary>
        /// The global:: prefix makes the name resolve from the root namespace, so it means the
        /// top-level PaipaiUserApi even if a nested namespace of the same name is in scope.
        /// </summary>
        private global::PaipaiUserApi.IPaipaiUserService userService;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PaipaiUserService(global::PaipaiUserApi.IPaipaiUserService service)
        {
            this.userService = null;
            this.userService = service;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Open.Paipai.Response.ReceiverAddressListResponse GetReceiverAddressList(Open.Paipai.Request.ReceiverAddressListRequest request, int shopId)
        {
            return this.userService.GetReceiverAddressList(request, shopId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Open.Paipai.Response.GetUserDetailInfoResponse GetUserDetailInfo(Open.Paipai.Request.GetUserDetailInfoRequest request, int shopId)
        {
            return this.userService.GetUserDetailInfo(request, shopId);
        }
    }
}
