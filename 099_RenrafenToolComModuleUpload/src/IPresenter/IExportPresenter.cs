using System.Collections.Generic;
using System.Windows.Forms;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.Tool.ComModule.Upload.ViewEntity;

namespace Renrafen.Tool.ComModule.Upload.IPresenter
{
    /// <summary>
    /// 导出数据逻辑器
    /// </summary>
    public interface IExportPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 启动导出进度(依赖BaseForm基类运行)
        /// </summary>
        void Start(IList<ExportViewEntity> exportViewEntityList);

        /// <summary>
        /// 再当前控件呈现出来
        /// </summary>
        UserControl ExportView { get; }

        /// <summary>
        /// 执行导出数据动作（页面UI：数据操作模式点击 导出 按钮时触发的事件）
        /// </summary>
        /// <param name="exportEnum"></param>
        /// <param name="itemIdList">商品Id集合</param>
        /// <param name="fileName"></param>
        /// <param name="photoPath"></param>
        void OnExprot(SysEnum exportEnum, IList<int> itemIdList, string fileName, string photoPath, bool taobao5CSV);
    }
}
