/*
 * Forwards Taobao user info requests for a user id to ITaobaoUserService: the get returns the
 * service's string as is, and the update returns nothing.
 */
using Renrafen.ToolBox.Tool;
namespace UserApiBridge {

    internal class TaobaoUserAdapter : IAPITaobaoUser {
        private TaobaoUserInfo.ITaobaoUserService userService;
        public TaobaoUserAdapter(TaobaoUserInfo.ITaobaoUserService service) {
            userService = null;
            userService = service;
        }
        public string GetTaobaoUserInfoFromBt(int userId) {
            return userService.GetTaobaoUserInfoFromBt(userId);
        }
        public void UpdateTaobaoUserInfoFromBt(int userId) {
            userService.UpdateTaobaoUserInfoFromBt(userId);
        }
    }
}
