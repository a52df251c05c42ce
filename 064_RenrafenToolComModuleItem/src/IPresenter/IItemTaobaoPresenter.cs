using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.ItemCheck.ServerProxy.ResponseEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Entity;

namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    /// <summary>
    /// 商品Presenter-Taobao.
    /// </summary>
    internal interface IItemTaobaoPresenter : IItemPresenter
    {
        /// <summary>
        /// 选择类目.
        /// </summary>
        /// <param name="oldShopSortList">已经选择的类目.</param>
        void OnSelectShopSort(IList<int> oldShopSortList);

        /// <summary>
        /// 处理商品省份改变事件.
        /// </summary>
        /// <param name="addrCode">省份标识.</param>
        void OnProvinceChanged(string addrCode);

        /// <summary>
        /// 商品类目改变事件处理.
        /// </summary>
        void OnChangeSysSort(int sortId);

        /// <summary>
        /// 显示商品的销售属性.
        /// </summary>
        /// <param name="sortId">类目标识.</param>
        void OnShowSellProperty(int sortId);

        /// <summary>
        /// 更改商品描述.
        /// </summary>
        void OnEditDesc();

        /// <summary>
        /// 描述Html
        /// </summary>
        string BodyHtml { get;  set; }

        /// <summary>
        /// 处理描述图片.
        /// </summary>
        void OnRemoveUselessPictures();

        /// <summary>
        /// 获取食品安全信息
        /// </summary>
        /// <returns></returns>
        Sp_foodSecurity GetFoodSecurity();

        #region 属性与销售属性

        /// <summary>
        /// 获取类目和属性相关信息
        /// </summary>
        /// <returns></returns>
        PropertyTaobaoViewEntity GetPropertyViewEntity();

        /// <summary>
        /// 获取销售属性的视图信息
        /// </summary>
        /// <returns></returns>
        SellPropertyTaobaoViewEntity GetSellPropertyViewEntity();

        /// <summary>
        /// 设置类目和属性
        /// </summary>
        /// <param name="viewEntity">视图实体</param>
        void LoadProperty(PropertyTaobaoViewEntity viewEntity);

        /// <summary>
        /// 设置销售属性
        /// </summary>
        /// <param name="viewEntity">视图实体</param>
        void LoadSellProperty(SellPropertyTaobaoViewEntity viewEntity);

        /// <summary>
        /// 检查属性和销售属性
        /// </summary>
        /// <param name="price">商品价格</param>
        void CheckPropertyAndSellProperty(string price);

        /// <summary>
        /// Shows the given food-safety record in its view.
        /// </summary>
        void LoadFoodSecurity(Sp_foodSecurity foodSecurity);

        /// <summary>
        /// Switches the food-safety view on or off.
        /// </summary>
        void SetFoodSecurityViewState(bool isFoodSecurity);

        /// <summary>
        /// Removes the gap left around A tags in the description.
        /// </summary>
        void OnClearATag();

        /// <summary>
        /// 是否开启高级管理.
        /// </summary>
        /// <returns></returns>
        bool NeedOrderHighVer();

        #endregion

        #region 分销相关

        /// <summary>
        /// Sell-property loading for the distribution (分销) case, kept apart from LoadSellProperty.
        /// </summary>
        void LoadSellPropertyCS(SellPropertyTaobaoViewEntity viewEntity);

        /// <summary>
        /// Distribution counterpart of GetSellPropertyViewEntity.
        /// </summary>
        SellPropertyTaobaoViewEntity GetCSSellPropertyViewEntity();

        #endregion
    }
}
