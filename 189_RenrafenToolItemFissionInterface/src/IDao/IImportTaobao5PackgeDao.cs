using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ItemFission.IDao
{
    /// <summary>
    /// 淘宝助理5数据包导入的数据访问接口
    /// </summary>
    public interface IImportTaobao5PackgeDao : IDaoBase
    {
        /// <summary>
        /// 保存商品，newPrdId为新商品编号（失败时为0）
        /// </summary>
        void AddProduct(Sp_item sp_item, out int newPrdId);

        /// <summary>
        /// 保存商品描述，newContentId为描述编号（失败时为0）
        /// </summary>
        void AddProductDescription(Sp_itemContent sp_itemContent, out int newContentId);

        /// <summary>
        /// 保存商品图片
        /// </summary>
        void SavePhoto(Sp_pictures sp_pictures);

        /// <summary>
        /// 保存系统分类
        /// </summary>
        void SaveSysSort(Sp_sysSort sp_sysSort);

        /// <summary>
        /// 保存一般属性（同一属性值先删后存）
        /// </summary>
        void SaveProperty(Sp_property sp_property);

        /// <summary>
        /// 商品是否已有该属性
        /// </summary>
        bool IsContainsProperty(int propertyId, int itemId);

        /// <summary>
        /// 保存销售属性
        /// </summary>
        void SaveSellProperty(Sp_sellProperty sp_sellProperty);

        /// <summary>
        /// 更新商品总数量
        /// </summary>
        void UploadItemTotalNums(int productId, decimal totalNums);

        /// <summary>
        /// 删除商品图片
        /// </summary>
        void DeletePicture(int productId);

        /// <summary>
        /// 更新商品主图
        /// </summary>
        void UpdateSpItemPhoto(int itemId, string localPath);

        /// <summary>
        /// 保存食品安全
        /// </summary>
        void SaveSpFoodSecurity(Sp_foodSecurity foodEntity);

        /// <summary>
        /// 删除商品的某个属性值
        /// </summary>
        void DeletePropertyByProIdAndProvalue(int itemId, int propertyId, string propValue);

        /// <summary>
        /// 商品的（销售）属性
        /// </summary>
        IList<Sp_property> GetSppropertyListByItemidAndIsSellpro(int itemId, int isSellPro);

        /// <summary>
        /// 更新属性
        /// </summary>
        void UpdateSpropertyByKey(Sp_property pro);
    }
}
