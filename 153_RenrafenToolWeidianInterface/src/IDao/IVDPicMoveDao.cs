using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IDao
{
    /// <summary>
    /// 图片搬家的数据访问接口
    /// </summary>
    public interface IVDPicMoveDao : IDaoBase
    {
    }
}
