/*
 * Declares a Paipai service whose one operation applies a single string value to a list of item
 * ids.
 */
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// 拍拍：发票服务层
    /// </summary>
    internal interface ITicketPaipaiService : ICommonServiceBase
    {
        void Save(IList<int> itemIds, string editValue);
    }
}
