/*
 * Extends the common DAO base with a lookup that returns, as a list, the custom property value
 * rows stored for one item id.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
        interface ISpCustomPropertyValueDao : ICommonDaoBase
    {
        /// <summary>
        /// 根据itemId获取（主、副、促销）属性值实体列表
        /// </summary>
        /// <param name="itemId">商品ID</param>
        /// <returns></returns>
        IList<Sp_customPropertyValue> GetEntityListByItemId(int itemId);
    }
}
