using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.Weidian.IDao
{
    /// <summary>
    /// 微店宝贝编辑的数据访问接口
    /// </summary>
    public interface IItemVDDao : IDaoBase
    {
        /// <summary>
        /// 获取宝贝列表
        /// </summary>
        IList<Sp_item> GetSpItemList();

        /// <summary>
        /// 获取宝贝商品
        /// </summary>
        Sp_item GetSpItem(int itemId);

        /// <summary>
        /// 获取宝贝图片列表（不含已有网店编号的图片）
        /// </summary>
        IList<VDSp_pictures> GetSppicturesList(int itemId);

        /// <summary>
        /// 获取宝贝全部图片列表
        /// </summary>
        IList<VDSp_pictures> GetAllSppicturesList(int itemId);

        /// <summary>
        /// 获取宝贝自定义属性列表
        /// </summary>
        IList<Sp_sellProperty> GetSpsellPropertyList(int itemId);

        /// <summary>
        /// 修改宝贝商品
        /// </summary>
        void UpdateSpItem(Sp_item spitem);

        /// <summary>
        /// 以给出的图片替换宝贝的全部图片
        /// </summary>
        void UpdateSpPictures(IList<VDSp_pictures> spPicturesList, int itemId);

        /// <summary>
        /// 修改自定义属性
        /// </summary>
        void UpdateSpsellProperty(Sp_sellProperty spsellProperty);

        /// <summary>
        /// 删除自定义属性
        /// </summary>
        void DeleteSpsellProperty(Sp_sellProperty spsellProperty);

        /// <summary>
        /// 按编号删除自定义属性
        /// </summary>
        void DeleteSpsellProperty(int id);

        /// <summary>
        /// 插入自定义属性
        /// </summary>
        void InsertSpsellProperty(Sp_sellProperty spsellProperty);

        /// <summary>
        /// 转换记录
        /// </summary>
        Sp_transferRecord GetSptransferRecord(int itemId);

        /// <summary>
        /// 修改转换记录
        /// </summary>
        void UpdateSptransferRecord(Sp_transferRecord trans);

        /// <summary>
        /// 清除已转换不需要的信息
        /// </summary>
        void ClearTransInfo();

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
        /// 获取宝贝属性列表
        /// </summary>
        IList<Sp_property> GetSpPropertyList(int itemId);

        /// <summary>
        /// 删除宝贝自定义属性信息
        /// </summary>
        void DeleteSpSellProInfoToItemId(int itemId);

        /// <summary>
        /// 删除宝贝属性信息
        /// </summary>
        void DeleteSpProInfoToItemId(int itemId);

        /// <summary>
        /// 插入宝贝属性
        /// </summary>
        void InsertSpProperty(Sp_property spProperty);

        /// <summary>
        /// 获取采集的商品详情信息
        /// </summary>
        Sp_itemContent GetItemContent(int itemId);

        /// <summary>
        /// 修改采集的商品详情
        /// </summary>
        void UpdateSpItemContent(Sp_itemContent spItemContent);
    }
}
