using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ItemFission.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ItemFission.IService
{
    /// <summary>
    /// 极速上传业务接口：取得要裂变的宝贝（宝贝地址或淘宝助理5数据包）和品牌
    /// </summary>
    public interface ISpeedUploadService : IServiceBase
    {
        /// <summary>
        /// 保存品牌信息
        /// </summary>
        void Save(IList<Sp_shopSort> shopSortList);

        /// <summary>
        /// 获取品牌信息
        /// </summary>
        IList<Sp_shopSort> GetShopSortList();

        /// <summary>
        /// 根据宝贝地址下载宝贝，返回商品编号（没有下载到时为0）
        /// </summary>
        int DownloadItem(string url);

        /// <summary>
        /// 根据商品ID获取系统分类对象
        /// </summary>
        Sp_sysSort GetSysSortByItemId(int itemId);

        /// <summary>
        /// 清除品牌
        /// </summary>
        void ClearBand();

        /// <summary>
        /// 转换数据包的一行到商品
        /// </summary>
        ProductItemImport ConvertDicToProduct(Dictionary<string, string> item, string sourcePhotoFolder);

        /// <summary>
        /// 转换并保存图片
        /// </summary>
        void ConvertAndSavePhoto(Dictionary<string, string> item, int newPrdId, string sourcePhotoFolder, string tempPhotoFolder, Dictionary<string, string> dicSourceAndNewPic);

        /// <summary>
        /// 转换并保存类目
        /// </summary>
        void ConvertAndSaveSort(int newPrdId, Dictionary<string, string> item);

        /// <summary>
        /// 转换并保存属性
        /// </summary>
        void ConvertAndSaveProperty(Dictionary<string, string> item, int newPrdId, string sourcePhotoFolder);

        /// <summary>
        /// 清除商品数据（品牌除外）
        /// </summary>
        void ClearAll();

        /// <summary>
        /// 保存商品和描述
        /// </summary>
        bool AddProductAndDesc(ProductItemImport product, out int productId);

        /// <summary>
        /// 获取商品
        /// </summary>
        Sp_item GetSpItem();
    }
}
