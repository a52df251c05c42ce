using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.IDao
{
    /// <summary>
    /// Dao接口-批量修改淘宝宝贝运费归属地信息
    /// </summary>
    internal interface IAddressTaobaoDao : ICommonDaoBase
    {
        /// <summary>
        /// 根据itemId获取Sp_item对象
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        IList<Sp_item> GetItemList(IList<int> itemIds);
        /// <summary>
        /// 批量修改宝贝的运费归属地信息
        /// </summary>
        /// <param name="list"></param>
        void UpdateItemList(IList<Sp_item> list);
    }
}
