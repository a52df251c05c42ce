using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.TransPackage.IService
{
    /// <summary>
    /// 公共业务接口
    /// </summary>
    public interface ICommonService : IServiceBase
    {
        /// <summary>
        /// 兼容版本升级：把旧版本的流程信息转成操作步骤
        /// </summary>
        void CompatibleVersion(string dbConnString, string updateXmlSql);
    }
}
