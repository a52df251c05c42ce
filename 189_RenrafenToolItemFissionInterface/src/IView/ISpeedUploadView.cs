/*
 * View contract for the item fission page. It shows the current item with its category name and
 * brand list, receives export progress through ShowCurrentProgress, and is told that the export
 * has ended through ExportCompleted, with a count, a file name and error text.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ItemFission.IPresenter;
using Renrafen.Tool.ItemFission.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ItemFission.IView
{
    /// <summary>
    /// 极速上传（宝贝裂变）视图接口
    /// </summary>
    public interface ISpeedUploadView : IViewBase
    {
        ISpeedUploadPresenter Presenter { get; set; }

        /// <summary>
        /// 在工具中显示页面：当前的宝贝（没有时为null）、类目名称、品牌
        /// </summary>
        void ShowView(Sp_item item, string sysSortName, IList<string> brands);

        /// <summary>
        /// 显示导出进度
        /// </summary>
        void ShowCurrentProgress(ProgressBarViewEntity viewEntity);

        /// <summary>
        /// 导出结束
        /// </summary>
        void ExportCompleted(int exportCount, string fileName, string errorInfo);
    }
}
