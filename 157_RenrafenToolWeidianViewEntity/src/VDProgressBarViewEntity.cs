using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.ViewEntity
{
    /// <summary>
    /// 进度条的显示信息
    /// </summary>
    public class VDProgressBarViewEntity : ViewEntityBase
    {
    }
}
