/*
 * Extends the common DAO base with a lookup that returns the sell-property rows belonging to one
 * item, keyed by its item id.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    interface ISpSellPropertyDao : ICommonDaoBase
    {
        /// <summary>
        /// 根据商品ID获取实体列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_sellProperty> GetListByItemId(int itemId);
    }
}
