using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.ItemCheck.ServerProxy.ResponseEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Entity;
using Renrafen.Tool.ComModule.Item.IView;

namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    /// <summary>
    /// 商品Presenter-Alibaba.
    /// </summary>
    public interface IItemAlibabaPresenter: IItemPresenter
    {
        /// <summary>
        /// 描述HTML.
        /// </summary>
        string BodyHtml { get; set; }

        /// <summary>
        /// 设置 属性页面.
        /// </summary>
        IPropertyAlibabaView PropertyAlibabaView { get; set; }

        /// <summary>
        /// 加载商品的属性 - Alibaba.
        /// </summary>
        /// <param name="SpPropertyList">商品属性集合.</param>
        void LoadProperty(IList<Sp_property> SpPropertyList);


        /// <summary>
        /// 获取商品的销量
        /// </summary>
        void LoadSpecificCountInfo();

        /// <summary>
        /// 获取类目和属性相关信息
        /// </summary>
        /// <returns></returns>
        PropertyAlibabaViewEntity GetPropertyViewEntity();

        /// <summary>
        /// 获取销售属性的视图信息
        /// </summary>
        /// <returns></returns>
        SellPropertyAlibabaViewEntity GetSellPropertyViewEntity();

        /// <summary>
        /// 显示属性.
        /// </summary>
        /// <param name="sortId">类目标识.</param>
        void OnShowProperty(int sortId);

        /// <summary>
        /// 显示商品的销售属性.
        /// </summary>
        /// <param name="sortId">类目标识.</param>
        void OnShowSellProperty(int sortId);
        /// <summary>
        /// 保存商品信息
        /// </summary>
        void SaveCurrentInfo();


        /// <summary>
        /// 填充描述
        /// </summary>
        void FillDetails();

        /// <summary>
        /// 更新商品的1688信息
        /// </summary>
        /// <param name="alibabaItem">1688实体</param>
        /// <param name="itemId">商品编号</param>
        void UpdateAlibabaItem(Sp_alibabaItem alibabaItem, int itemId);
    }
}
