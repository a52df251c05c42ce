using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IPresenter
{
    /// <summary>
    /// 分类转换 View接口
    /// </summary>
    public interface ISetTransSortPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 系统id
        /// </summary>
        int SysId { get; set; }

        /// <summary>
        /// 分类转换 View接口
        /// </summary>
        UserControl SetTransSortView { get; }

        /// <summary>
        /// 保存，下一步
        /// </summary>
        void OnNext(bool isBeforeTransDetail);

        /// <summary>
        /// 重新开始
        /// </summary>
        void OnRestart();

        /// <summary>
        /// 处理相关事件
        /// </summary>
        void Start();

        /// <summary>
        /// 停止e店管家通道的转换
        /// </summary>
        void OnStop();

        /// <summary>
        /// 上一步
        /// </summary>
        void OnBeforeStep();
    }
}
