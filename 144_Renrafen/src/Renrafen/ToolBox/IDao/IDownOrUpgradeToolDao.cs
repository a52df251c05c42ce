using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IDao
{
    /// <summary>
    /// Local data for downloading and upgrading tools: it reads product and version rows by tool
    /// code and records which version is installed.
    /// </summary>
    interface IDownOrUpgradeToolDao:IDaoBase
    {
        /// <summary>
        /// 找到指定Code的产品信息
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        Tool_productsInfo GetProduct(string toolCode);

        /// <summary>
        /// 依据工具code获取工具版本信息
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        Tool_version GetToolVer(string toolCode);

        /// <summary>
        /// 依据工具code获取工具信息
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        Tool_productsInfo GetToolByCode(string toolCode);

        /// <summary>
        /// 插入或更新工具的版本数据
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="curVersion"></param>
        void InsertOrUpdateToolVersion(string toolCode, string curVersion);
        #region 升级域名
        /// <summary>
        /// 升级域名
        /// </summary>
        string UpgradeDomain { get; }
        #endregion
    }
}
