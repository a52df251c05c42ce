/*
 * Steps that turn one parsed row, a dictionary from column name to value, into stored product
 * data. ConvertDicToProduct builds the ProductItem, and the other methods take the new product id
 * to save its photos, category and properties. The caller passes in dicSourceAndNewPic, which maps
 * source image paths to converted paths, so the map can outlive a single row.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Import.IService
{
    public interface IImportParseService : ICommonServiceBase
    {

        /// <summary>
        /// 转换成标准实体
        /// </summary>
        ProductItem ConvertDicToProduct(SysEnum sysEnum, Dictionary<string, string> item, string sourcePhotoFolder);

        /// <summary>
        /// 保存图片信息
        /// </summary>
        void ConvertAndSavePhoto(Dictionary<string, string> item, int newPrdId, string sourcePhotoFolder, string tempPhotoFolder, Dictionary<string, string> dicSourceAndNewPic);

        /// <summary>
        /// 保存分类信息
        /// </summary>
        void ConvertAndSaveSort(int newPrdId, Dictionary<string, string> item, SysEnum sysEnum);


        /// <summary>
        /// 保存属性信息
        /// </summary>
        void ConvertAndSaveProperty(SysEnum sysEnum, Dictionary<string, string> item, int newPrdId, string sourcePhotoFolder);
        void NewConvertAndSavePhoto(Dictionary<string, string> item, int newPrdId, string sourcePhotoFolder, string tempPhotoFolder, Dictionary<string, string> dicSourceAndNewPic);
    }
}
