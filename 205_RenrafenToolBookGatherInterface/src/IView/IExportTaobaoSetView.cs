/*
 * View contract for the shared Taobao, Paipai and JingDong export settings: sysId selects the
 * target, and the item initialisation info and current defaults are passed in with it.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.IView
{
    /// <summary>
    /// 淘宝、拍拍、京东导出设置
    /// </summary>
    public interface IExportTaobaoSetView : IViewBase
    {
        IExportTaobaoSetPresenter ExportTaobaoSetPresenter { get; set; }

        void ShowView(int sysId, ItemInitializeInfo itemInitializeInfo, Sp_exportDefaultValueItem spExportDefault);
    }
}
