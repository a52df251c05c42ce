/*
 * Declares the data-access contract that saves one edit value string for a list of item ids.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IDao
{
    /// <summary>
    /// 批量修改拍拍卖几赠几--Dao接口
    /// </summary>
    internal interface IDiscountPaipaiDao : ICommonDaoBase
    {
        void Save(IList<int> itemIds, string editValue);
    }
}
