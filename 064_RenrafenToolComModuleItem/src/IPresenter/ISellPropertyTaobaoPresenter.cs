using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;
using CommonUtilTools;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    /// <summary>
    /// 淘宝网店的宝贝营销属性（销售属性）标签页中值提示接口
    /// </summary>
    public interface ISellPropertyTaobaoPresenter : ICommonPresenterBase, IPresenterBase
    {
        #region 属性

        /// <summary>
        /// 属性视图
        /// </summary>
        UserControl SellPropertyTaobaoView { get; }

        /// <summary>
        /// View for the customised sell-property tab, used instead of SellPropertyTaobaoView when
        /// the category needs per-item customisation.
        /// </summary>
        UserControl SellPropertyTaobaoCSView { get;}

        #endregion 属性

        #region 事件

        /// <summary>
        /// 显示销售属性事件
        /// <param name="sortId">淘宝类目ID</param>
        /// <param name="shopId">店铺ID</param>
        /// </summary>
        event ShowSellPropertyEventHandler ShowSellProperty;

        /// <summary>
        /// 自动设置属性价格事件
        /// </summary>
        event AutoFillPriceByMinMaxPriceEventHandler AutoFillPriceByMinMaxPrice;

        /// <summary>
        /// 自动设置销售属性数量事件
        /// </summary>
        event AutoFillNumsEventHandler AutoFillNums;

        /// <summary>
        /// 改变按销售属性价格数量是否可用事件
        /// </summary>
        event ChangePriceAndNumsEnabledEventHandler ChangePriceAndNumsEnabled;

        #endregion 事件

        #region 方法

        /// <summary>
        /// 显示销售属性
        /// <param name="sortId">淘宝类目ID</param>
        /// </summary>
        void OnShowSellProperty(int sortId);

        /// <summary>
        /// 自动设置属性价格事件
        /// </summary>
        /// <param name="minPrice">最低价</param>
        /// <param name="maxPrice">最高价</param>
        void OnAutoFillPrice(decimal minPrice, decimal maxPrice);

        /// <summary>
        /// 自动设置销售属性数量事件
        /// </summary>
        /// <param name="nums"></param>
        void OnAutoFillNums(string nums);

        /// <summary>
        /// 改变按销售属性价格数量是否可用
        /// </summary>
        /// <param name="enabled"></param>
        void OnChangePriceAndNumsEnabled(bool enabled);

        /// <summary>
        /// 获取子属性
        /// </summary>
        /// <param name="sortId">淘宝类目ID</param>
        /// <param name="parentPropertyId">父属性ID</param>
        /// <param name="parentPropertyValue">父属性值</param>
        /// <returns></returns>
        string GetChildProperty(int sortId, int parentPropertyId, string parentPropertyValue);

        /// <summary>
        /// 显示销售属性页
        /// </summary>
        /// <param name="sellPropertyUrl"></param>
        void ShowSellPropertyPage(string sellPropertyUrl);

        /// <summary>
        /// 获取淘宝销售属性视图实体
        /// </summary>
        /// <returns></returns>
        SellPropertyTaobaoViewEntity GetSellPropertyViewEntity();

        /// <summary>
        /// 加载淘宝销售属性
        /// </summary>
        /// <param name="viewEntity"></param>
        void LoadSellProperty(SellPropertyTaobaoViewEntity viewEntity);

        /// <summary>
        /// 检查
        /// </summary>
        void Check(string price);

        /// <summary>
        /// Loads sell properties into the customised view, not the standard one.
        /// </summary>
        void LoadSellPropertyCS(SellPropertyTaobaoViewEntity viewEntity);

        /// <summary>
        /// Shows the customised sell properties for the given category id.
        /// </summary>
        void OnShowSellPropertyCS(int p);

        /// <summary>
        /// Reads the entity from the customised view. Callers should use this instead of
        /// GetSellPropertyViewEntity when the customised view is active.
        /// </summary>
        SellPropertyTaobaoViewEntity GetCSSellPropertyViewEntity();


        #endregion 方法
    }
}
