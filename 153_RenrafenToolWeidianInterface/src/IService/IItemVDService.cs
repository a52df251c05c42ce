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

        /// <summary>
        /// 获取转换后的宝贝列表
        /// </summary>
        IList<Sp_item> GetSpItemList();

        /// <summary>
        /// 获取宝贝详情
        /// </summary>
        Sp_itemContent GetItemContent(int itemId);

        /// <summary>
        /// 修改宝贝详情
        /// </summary>
        void UpdateSpItemContent(Sp_itemContent spItemContent);
    }
}
