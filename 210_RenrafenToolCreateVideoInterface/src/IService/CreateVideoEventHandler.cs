using Renrafen.Tool.CreateVideo.DbEntity;

namespace Renrafen.Tool.CreateVideo.IService
{
    /// <summary>
    /// 制作（导出）视频进度变化事件
    /// </summary>
    public delegate void CreateProgressChangedHandler(CreateVideoEndViewEntity viewEntity);

    /// <summary>
    /// 制作（导出）视频完成事件
    /// </summary>
    public delegate void CreateVideoEndHandler(CreateVideoEndViewEntity viewEntity);

    /// <summary>
    /// 在界面线程上触发完成事件的委托
    /// </summary>
    public delegate void FireCreateEndDel(CreateVideoEndViewEntity viewEntity);

    /// <summary>
    /// 在界面线程上触发进度变化事件的委托
    /// </summary>
    public delegate void CreateFireProgressChangedDel(CreateVideoEndViewEntity viewEntity);
}
