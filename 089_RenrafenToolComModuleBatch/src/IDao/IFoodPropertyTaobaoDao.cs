using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.IDao
{
    /// <summary>
    /// 批量修改淘宝宝贝食品基本属性--Dao接口
    /// </summary>
   internal interface IFoodPropertyTaobaoDao : ICommonDaoBase
    {
       /// <summary>
       /// 获取item集合
       /// </summary>
       IList<Sp_item> GetItemList(IList<int> itemIds);

       /// <summary>
       /// 更新item集合中的食品基本属性
       /// </summary>
       void UpdateFoodProperty(IList<Sp_foodSecurity> list);

       /// <summary>
       /// 根据item的id获得保健食品信息
       /// </summary>
       Sp_sysSort GetSysSort(int itemid);

       /// <summary>
       /// 根据item的id获得食品必要属性实体
       /// </summary>
       Sp_foodSecurity GetSpFoodSecurity(int itemId);
       
    }
}
