using System.Collections.Generic;
using Renrafen.Tool.ItemFission.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ItemFission.IService
{
    /// <summary>
    /// 淘宝助理5数据包导入解析服务：数据包的一行（列名-值）转换后存入数据库
    /// </summary>
    public interface IImportParseTaobao5Service : IServiceBase
    {
        /// <summary>
        /// 转换Dictionary到商品
        /// </summary>
        ProductItemImport ConvertDicToProduct(SysImportEnum sysEnum, Dictionary<string, string> dicItem, string sourcePhotoFolder);

        /// <summary>
        /// 保存商品和描述
        /// </summary>
        bool AddProductAndDesc(ProductItemImport product, out int productId);

        /// <summary>
        /// 转换并保存类目（及食品安全）
        /// </summary>
        void ConvertAndSaveSort(int productId, Dictionary<string, string> dicItem, SysImportEnum sysEnum);

        /// <summary>
        /// 转换并保存图片
        /// </summary>
        void ConvertAndSavePhoto(Dictionary<string, string> dicItem, int productId, string sourcePhotoFolder, string tempPhotoFolder, Dictionary<string, string> dicSourceAndNewPic);

        /// <summary>
        /// 转换并保存图片（新格式）
        /// </summary>
        void NewConvertAndSavePhoto(Dictionary<string, string> dicItem, int productId, string sourcePhotoFolder, string tempPhotoFolder, Dictionary<string, string> dicSourceAndNewPic);

        /// <summary>
        /// 转换并保存属性、销售属性
        /// </summary>
        void ConvertAndSaveProperty(SysImportEnum sysEnum, Dictionary<string, string> dicItem, int productId, string sourcePhotoFolder);
    }
}
