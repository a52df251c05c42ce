using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Import.IDao
{
    /// <summary>
    /// 导入数据包的数据访问接口
    /// </summary>
    public interface IImportPackageDao : ICommonDaoBase
    {
        /// <summary>
        /// 保存一条新商品(商品、描述；阿里巴巴商品另存阿里巴巴资料)，返回新商品ID
        /// </summary>
        int SaveProduct(ProductItem productItem);

        /// <summary>
        /// 删除商品的所有图片
        /// </summary>
        void DeletePicture(int itemId);

        /// <summary>
        /// 保存一张图片
        /// </summary>
        void SavePhoto(Sp_pictures photo);

        /// <summary>
        /// 更新商品主图
        /// </summary>
        void UpdateSpItemPhoto(int itemId, string photo);

        /// <summary>
        /// 保存商品的平台分类
        /// </summary>
        void SaveSysSort(Sp_sysSort sysSort);

        /// <summary>
        /// 商品的平台分类，没有时为null
        /// </summary>
        Sp_sysSort GetItemSysSort(int itemId);

        /// <summary>
        /// 保存阿里巴巴商品属性
        /// </summary>
        void SaveAlibabaProperty(Sp_property property);

        /// <summary>
        /// 保存商品属性
        /// </summary>
        void SaveProperty(Sp_property property);

        /// <summary>
        /// 保存销售属性
        /// </summary>
        void SaveSellProperty(Sp_sellProperty sellProperty);

        /// <summary>
        /// 更新商品总库存
        /// </summary>
        void UploadItemTotalNums(int itemId, decimal nums);

        /// <summary>
        /// 删除商品某属性的某个值
        /// </summary>
        void DeletePropertyByProIdAndProvalue(int itemId, int propertyId, string propertyValue);

        /// <summary>
        /// 商品的(非)销售属性
        /// </summary>
        IList<Sp_property> GetSppropertyListByItemidAndIsSellpro(int itemId, int isSellPro);

        /// <summary>
        /// 按主键更新属性
        /// </summary>
        void UpdateSpropertyByKey(Sp_property property);
    }
}
