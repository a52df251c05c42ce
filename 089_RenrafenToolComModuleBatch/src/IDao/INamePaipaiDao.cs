using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.IDao
{
    /// <summary>
    /// 拍拍宝贝名称及描述-批量修改-Dao接口
    /// </summary>
   internal interface INamePaipaiDao : ICommonDaoBase
    {
        /// <summary>
        /// 取得商品对象列表
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        IList<Sp_item> GetSpItemList(IList<int> itemIdList);
        
        /// <summary>
        /// 保存修改商品对象列表，只做名称修改
        /// </summary>
        /// <param name="sp_itemList"></param>
        void SaveChange(IList<Sp_item> sp_itemList);
        
        /// <summary>
        /// 保存修改宝贝对象列表，只做名称修改
        /// </summary>
        /// <param name="sp_itemList"></param>
        void SaveSpAlibabaItem(IList<Sp_item> sp_itemList);
    }
}
