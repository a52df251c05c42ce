/*
 * Supplies a Taobao property edit with Sp_sysSort rows and item names for an id list, and saves a
 * list of property view entities for one item per call.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IDao
{
    interface IPropertyTaobaoDao : ICommonDaoBase
    {
        // 获取Sp_sys_sort
        IList<Sp_sysSort> GetSpSysSortList(IList<int> itemIdList);

        // 根据itemId获取itemName
        IList<string> GetItemNames(IList<int> itemIdList);

        // 保存参数
        void SaveSpProperty(int itemId, IList<PropertyValueTaobaoViewEntity> viewEntityList);
    }
}
