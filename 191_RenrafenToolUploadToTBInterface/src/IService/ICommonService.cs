namespace Renrafen.Tool.UploadToTB.IService
{
    /// <summary>
    /// 公共服务：旧版本数据兼容
    /// </summary>
    public interface ICommonService
    {
        /// <summary>
        /// 把旧版本的流程信息迁移为当前的操作步骤
        /// </summary>
        /// <param name="dbConnString">工具数据库连接串</param>
        /// <param name="updateXmlSql">工具数据库更新脚本</param>
        void CompatibleVersion(string dbConnString, string updateXmlSql);
    }
}
