using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IService
{
    /// <summary>
    /// 阿里巴巴宝贝交易信息标签页Service接口
    /// </summary>
    interface ISellInfoAlibabaService : ICommonServiceBase, IServiceBase
    {
    }
}
