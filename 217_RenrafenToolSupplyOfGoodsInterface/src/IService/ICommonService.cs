using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SupplyOfGoods.IService
{
    /// <summary>
    /// 工具的公共服务（工具打开和导入时取得）
    /// </summary>
    public interface ICommonService : IServiceBase
    {
    }
}
