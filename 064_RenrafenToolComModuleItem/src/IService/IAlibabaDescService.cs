using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IService
{
    /// <summary>
    /// 阿里巴巴宝贝描述标签页Service接口
    /// </summary>
    interface IAlibabaDescService : ICommonServiceBase, IServiceBase
    {
    }
}
