/*
 * Adapts the Taobao import parser to the import module's IImportParseService through explicit
 * interface members, each of which casts the module's SysEnum to SysImportEnum and forwards to the
 * class's own overloads. The tool code property is not stored here but routed through CommonData,
 * so setting it calls CommonData.Initial before any parse method runs. Product conversion copies
 * the parser's ProductItemImport field by field into the module's ProductItem.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Import.IService;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.Tool.ItemFission.Common;
using Renrafen.Tool.ItemFission.ViewEntity;

namespace Renrafen.Tool.ItemFission.Service
{
    /// <summary>
    /// 淘宝助手导入解析作为数据包导入模块（ComModule.Import）的淘宝格式：导入模块保存商品，
    /// 分类、属性与图片由本解析保存到工具编码所指的数据库
    /// </summary>
    public partial class ImportParseTaobao5Service : IImportParseService
    {
        string Renrafen.ToolBox.Common.ICommonServiceBase.ToolCode
        {
            get { return CommonData.ToolCode; }
            // Setting the tool code calls CommonData.Initial, and reading it returns
            // CommonData.ToolCode, so both directions go through the shared CommonData state.
            set { CommonData.Initial(value); }
        }

        ProductItem IImportParseService.ConvertDicToProduct(SysEnum sysEnum, Dictionary<string, string> item, string sourcePhotoFolder)
        {
            ProductItemImport product = this.ConvertDicToProduct((SysImportEnum)sysEnum, item, sourcePhotoFolder);
            // Copies the parsed item into the module's entity; Price is nullable on the import
            // side and becomes 0 here when absent, while every other field is passed through
            // unchanged.
            return new ProductItem
            {
                Name = product.Name,
                ShopId = product.ShopId,
                SysId = product.SysId,
                OnlineKey = product.OnlineKey,
                Code = product.Code,
                validDate = product.validDate,
                Nums = product.Nums,
                Price = product.Price ?? 0,
                ItemWeight = product.ItemWeight,
                SubStock = product.SubStock,
                DetailUrl = product.DetailUrl,
                Photo = product.Photo,
                RenrafenUserName = product.RenrafenUserName,
                Content = product.Content,
                NewOrOld = product.NewOrOld,
                Province = product.Province,
                ProvinceName = product.ProvinceName,
                City = product.City,
                CityName = product.CityName,
                SellType = product.SellType,
                SellTypeName = product.SellTypeName,
                OnSell = product.OnSell
            };
        }

        void IImportParseService.ConvertAndSaveSort(int newPrdId, Dictionary<string, string> item, SysEnum sysEnum)
        {
            // The cast keeps the numeric value of sysEnum, so the two enums line up only by their
            // underlying numbers.
            this.ConvertAndSaveSort(newPrdId, item, (SysImportEnum)sysEnum);
        }

        void IImportParseService.ConvertAndSaveProperty(SysEnum sysEnum, Dictionary<string, string> item, int newPrdId, string sourcePhotoFolder)
        {
            this.ConvertAndSaveProperty((SysImportEnum)sysEnum, item, newPrdId, sourcePhotoFolder);
        }
    }
}
