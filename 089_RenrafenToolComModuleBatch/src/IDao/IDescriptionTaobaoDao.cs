using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IDao
{
    /// <summary>
    /// 淘宝宝贝描述-Dao接口
    /// </summary>
    internal interface IDescriptionTaobaoDao : ICommonDaoBase
    {
        /// <summary>
        /// 取得商品对象
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Sp_item GetItem(int id);
        /// <summary>
        /// 取得商品内容对象
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_itemContent GetItemContent(int itemId);
        /// <summary>
        /// 批量修改宝贝的内容
        /// </summary>
        /// <param name="list"></param>
        void UpdateItemContentList(IList<Sp_itemContent> list);
    }
}
