/*
 * Service contract for the Paipai export: GetList supplies Sp_item rows, and StartExport writes
 * them with a file name, a photo path and a freight template id.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.IService
{
    /// <summary>
    /// 导出拍拍助理数据包
    /// </summary>
    public interface IExportPaipaiService : IServiceBase
    {
        /// <summary>
        /// The completion event reuses ImportCompletedEventHandler, the same delegate type the
        /// Taobao and Amazon exports declare.
        /// </summary>
        event ImportCompletedEventHandler IExportCompleted;

        event ProgressChangedEventHandler ProgressChanged;

        event ProgressChangedInitialization progressChangedInitialization;

        IList<Sp_item> GetList();

        /// <summary>
        /// 在后台线程中导出
        /// </summary>
        void StartExport(SysEnum sysType, IList<Sp_item> itemList, string fileName, string photoPath, int freightTemplateId);
    }
}
