using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ItemFission.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ItemFission.IDao
{
    /// <summary>
    /// 极速上传数据访问接口：裂变的宝贝和品牌
    /// </summary>
    public interface ISpeedUploadDao : IDaoBase
    {
        /// <summary>
        /// 保存品牌信息（替换原有的品牌）
        /// </summary>
        void Save(IList<Sp_shopSort> shopSortList);

        /// <summary>
        /// 获取品牌信息
        /// </summary>
        IList<Sp_shopSort> GetShopSortList();

        /// <summary>
        /// 增加商品详情，返回商品编号（失败时为0）
        /// </summary>
        int SaveItemDetail(ItemDetailTaobaoViewEntity viewEntity);

        /// <summary>
        /// 清除商品数据（品牌除外）
        /// </summary>
        void ClearAll();

        /// <summary>
        /// 根据商品ID获取系统分类对象
        /// </summary>
        Sp_sysSort GetSysSortByItemId(int itemId);

        /// <summary>
        /// 清除品牌
        /// </summary>
        void ClearBand();

        /// <summary>
        /// 保存属性
        /// </summary>
        void SaveProList(IList<Sp_property> spProList);

        /// <summary>
        /// 获取商品
        /// </summary>
        Sp_item GetSpItem();
    }
}
