/*
 * Presenter contract for video export progress, adding only a parameterless Start to
 * IPresenterBase.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IPresenter
{
    /// <summary>
    /// 导出主图视频进度表现层接口
    /// </summary>
    public interface IExprotProgressPresenter : IPresenterBase
    {
        void Start();
    }
}
