using Renrafen.ToolBox.Common;

namespace App.User.Config
{
    /// <summary>
    /// The contract of ConfigService, as its callers use it.
    /// </summary>
    internal interface IUserConfigService : Renrafen.ToolBox.Common.IServiceBase
    {
        string GetSysConfig(string p0, string p1, string p2, string p3);
        string GetUserConfig(string p0, string p1, string p2, string p3);
        void SetUserConfig(string p0, string p1, string p2, string p3);
        System.Collections.Generic.Dictionary<string, string> GetUserConfigBySection(string p0, string p1);
    }
}
