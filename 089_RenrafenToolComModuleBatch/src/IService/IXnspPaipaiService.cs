/*
 * Declares a Paipai service contract that adds one Save operation to the common service base; Save
 * takes item ids and one string edit value.
 */
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    internal interface IXnspPaipaiService : ICommonServiceBase
    {
        /// <summary>
        /// 保存修改
        /// </summary>
        /// <param name="itemIds"></param>
        /// <param name="editValue"></param>
        void Save(IList<int> itemIds, string editValue);
    }
}
