/*
 * Declares the export presenter with a UserControl view, OnExprot taking an ExportViewEntity, and
 * two InitExport overloads.
 */
using System.Collections.Generic;

using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IPresenter
{
    /// <summary>
    /// 导出Presenter接口
    /// </summary>
    public interface IExportPresenter : ICommonPresenterBase
    {
        UserControl ExportView { get; }

        void OnExprot(ExportViewEntity exportViewEntity);

        /// <summary>
        /// This overload has no item list; the other overload also takes an IList of Sp_item rows.
        /// </summary>
        void InitExport(SysEnumSnatch sysEnum);

        /// <summary>
        /// 隐藏宝贝新增方法
        /// </summary>
        /// <param name="sysEnum"></param>
        /// <param name="itemList"></param>
        void InitExport(SysEnumSnatch sysEnum, IList<Sp_item> itemList);
    }
}
