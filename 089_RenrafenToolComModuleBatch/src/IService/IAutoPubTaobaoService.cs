/*
 * Taobao counterpart: a single save over item ids and one edit value.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    interface IAutoPubTaobaoService:ICommonServiceBase
    {
        void Save(IList<int> itemIds, string editValue);
    }
}
