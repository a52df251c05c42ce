using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// 接口  淘宝关联类目(淘宝生鲜) 批量
    /// </summary>
    internal  interface IFoodPropertyTaobaoService:ICommonServiceBase
    {
        /// <summary>
        /// 接口  得到编辑控件用数据集
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds);

        /// <summary>
        /// 接口 保存
        /// </summary>
        /// <param name="foodList"></param>
        void Save(IList<Sp_foodSecurity> foodList);

        /// <summary>
        /// 接口 得到商品的原 SysSort对象数据
        /// </summary>
        /// <param name="itemid"></param>
        /// <returns></returns>
        Sp_sysSort GetSysSort(int itemid);

        /// <summary>
        /// 接口 得到商品的原 SpFoodSecurity对象数据
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_foodSecurity GetSpFoodSecurity(int itemId);
    }
}
