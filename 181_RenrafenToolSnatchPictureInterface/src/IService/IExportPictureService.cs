using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPicture.Common;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IService
{
    /// <summary>
    /// 导出商品图片到文件夹
    /// </summary>
    public interface IExportPictureService : IServiceBase
    {
        /// <summary>
        /// 导出进度变化（CurValue 为已导出的商品数）
        /// </summary>
        event ProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// 导出结束
        /// </summary>
        event DownloadEndEventHandler DownloadEnd;

        /// <summary>
        /// 抓到的商品
        /// </summary>
        IList<Sp_item> GetSpitemList();

        /// <summary>
        /// 开始导出（在后台线程中进行，事件在界面线程上触发）
        /// </summary>
        void ExportPicture();
    }
}
