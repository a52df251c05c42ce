using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using VdianSdk.Domain.Category;

namespace Renrafen.Tool.Weidian.IService
{
    /// <summary>
    /// 微店宝贝编辑业务接口
    /// </summary>
    public interface IItemVDService : IServiceBase
    {
        /// <summary>
        /// 获取微店店铺的商品分类
        /// </summary>
        IList<VCate> GetCategory(int _shopId);

        /// <summary>
        /// 插入店铺分类信息
        /// </summary>
        void InsertShopSort(Sp_shopSort shopSort);

        /// <summary>
        /// 清空店铺分类信息
        /// </summary>
        void DeleteShopSort();

        /// <summary>
        /// 获取店铺分类信息
        /// </summary>
        IList<Sp_shopSort> GetShopSortList();
    }
}
