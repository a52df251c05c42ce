using Renrafen.ToolBox.Common;

namespace UserConfigServices
{
    /// <summary>
    /// The system and user configuration service under the name ServiceRegister registers: the
    /// ConfigService of App.Config.
    /// </summary>
    internal class UserConfigService : App.Config.ConfigService, App.User.Config.IUserConfigService, IServiceBase
    {
        public UserConfigService(Dao.SysConfig.ISysConfigDao dao)
            : base(dao)
        {
        }
    }
}
