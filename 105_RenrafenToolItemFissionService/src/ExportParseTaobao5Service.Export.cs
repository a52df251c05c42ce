/*
 * Exposes the Taobao Assistant 5 parser to the common package-export module through explicit
 * interface members. The tool code lives in CommonData, so setting it reinitialises that shared
 * data. The header lines match those ExportPackageService writes. Each product is loaded by id,
 * its pictures are copied into photoPath, and it is returned as one quoted row without any brand
 * fission.
 */
using System.IO;
using Renrafen.Tool.ComModule.Export.IService;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.Tool.ItemFission.Common;
using Renrafen.Tool.ItemFission.IDao;
using Renrafen.Tool.ItemFission.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ItemFission.Service
{
    /// <summary>
    /// 淘宝助理5导出解析作为数据包导出模块（ComModule.Export）的淘宝格式：列名行为版本行、英文列名与中文列名，
    /// 商品的明细从工具编码所指的数据库读出，图片复制到图片目录（.tbi）
    /// </summary>
    public partial class ExportParseTaobao5Service : IExportParseService
    {
        string ICommonServiceBase.ToolCode
        {
            get { return CommonData.ToolCode; }
            set { CommonData.Initial(value); }
        }

        string[] IExportParseService.GetTitleLines()
        {
            return new string[] { "version 1.00", string.Join("\t", GetFieldNames()), string.Join("\t", GetTitleNames()) };
        }

        string[] IExportParseService.ConvertProductToDic(ProductItem productItem, string photoPath)
        {
            IExportPackageDao exportPackageDao = ObjectGetter.GetDao<IExportPackageDao>();
            ItemDetailTaobaoViewEntity item = ExportPackageService.GetItemDetail(exportPackageDao, exportPackageDao.GetItem(productItem.Id));
            // The picture folder is created here because CopyPictures expects it to exist.
            Directory.CreateDirectory(photoPath);
            return ExportPackageService.ToArray(ConvertToRow(item, ExportPackageService.CopyPictures(item.SpPicturesList, photoPath)), true);
        }
    }
}
