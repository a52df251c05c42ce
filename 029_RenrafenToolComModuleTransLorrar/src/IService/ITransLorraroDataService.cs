using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransLorraroData.IService
{
    /// <summary>
    /// 数据容器转义服务接口：把迁移好的商品导入易掌柜的数据库(ImportLorraroPresenter 的构造参数)
    /// </summary>
    public interface ITransLorraroDataService : ICommonServiceBase
    {
        /// <summary>
        /// 把商品导入 dbPath 所指的易掌柜数据库中网店 shopId 之下；成功时返回空，否则返回错误信息
        /// </summary>
        string StartImportLorraro(string dbPath, int shopId, bool isFenpi);
    }
}
