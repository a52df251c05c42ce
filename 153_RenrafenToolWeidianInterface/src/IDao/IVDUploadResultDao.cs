using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IDao
{
    /// <summary>
    /// 上传结果的数据访问接口
    /// </summary>
    public interface IVDUploadResultDao : IDaoBase
    {
    }
}
