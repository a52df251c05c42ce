using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IDao
{
    /// <summary>
    /// 宝贝检查的数据访问接口
    /// </summary>
    public interface ICommonCheckDao : IDaoBase
    {
    }
}
