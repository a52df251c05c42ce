using System.Collections.Generic;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IView
{
    /// <summary>
    /// 宝贝编辑主界面淘宝页面接口
    /// </summary>
    interface IItemTaobaoView : IViewBase
    {
        /// <summary>
        /// 淘宝宝贝PresenterI接口
        /// </summary>
        IPresenter.IItemTaobaoPresenter ItemTaobaoPresenter
        {
            get;
            set;
        }

        /// <summary>
        /// 填充界面
        /// </summary>
        /// <param name="viewEntity">视图实体</param>
        void FillView(ItemTaobaoViewEntity viewEntity);

        /// <summary>
        /// 获取视图实体
        /// </summary>
        /// <returns></returns>
        ItemTaobaoViewEntity GetItemViewEntity();

        /// <summary>
        /// 填充系统分类复选框
        /// </summary>
        /// <param name="sysShopSortList">表示系统分类列表</param>
        void SetShopSort(IList<Sys_shopSort> sysShopSortList);

        /// <summary>
        /// 初始化界面
        /// </summary>
        void InitializeView(ItemTaobaoInitializeInfo initializeInfo);

        /// <summary>
        /// 加载描述视图
        /// </summary>
        /// <param name="descView"></param>
        void LoadDescView(UserControl descView);

        /// <summary>
        /// 加载食品安全视图
        /// </summary>
        /// <param name="foodSecurityView"></param>
        void LoadFoodSecurityView(UserControl foodSecurityView);

        /// <summary>
        /// 显示城市信息
        /// </summary>
        /// <param name="cityList"></param>
        void BindingCity(IList<Sys_sysAddress> cityList);

        /// <summary>
        /// 加载属性
        /// </summary>
        /// <param name="viewEntity"></param>
        void LoadProperty(PropertyTaobaoViewEntity viewEntity);

        /// <summary>
        /// 加载销售属性
        /// </summary>
        /// <param name="viewEntity"></param>
        void LoadSellProperty(SellPropertyTaobaoViewEntity viewEntity);

        /// <summary>
        /// 显示错误信息
        /// </summary>
        /// <param name="dicEnumAndMsg"></param>
        void ShowErrMsg(Dictionary<DbEntity.ValidatorTaobaoEnum, string> dicEnumAndMsg);

        /// <summary>
        /// 清空提示框
        /// </summary>
        void SetControlTipClear();

        /// <summary>
        /// 改变价格和数量的可用状态
        /// </summary>
        /// <param name="enabled"></param>
        void ChangePriceAndNumsEnabled(bool enabled);

        /// <summary>
        /// Fills the price as a min/max range taken from sell-property prices.
        /// </summary>
        void FillPrice(decimal minPrice, decimal maxPrice);

        /// <summary>
        /// 自动填写数量
        /// </summary>
        /// <param name="nums"></param>
        void FillNums(string nums);

        /// <summary>
        /// 根据店铺选择显示对应的宝贝属性控件
        /// </summary>
        /// <param name="shopId"></param>
        void SetControls(int shopId);

        /// <summary>
        /// 显示指定的tab页
        /// </summary>
        /// <param name="tabPageType"></param>
        void ShowTab(TabPageTypeEnum tabPageType);

        /// <summary>
        /// 设置食品安全视图页是否显示
        /// </summary>
        /// <param name="isFoodSecurity"></param>
        void SetFoodSecurityViewState(bool isFoodSecurity);

        /// <summary>
        /// 设置基本信息里面价格数的说明
        /// </summary>
        void SetBaseInfoForNumAndPrise();

        /// <summary>
        /// 获取是否需要定制 定制需要单个宝贝定制 所以界面有差异
        /// </summary>
        /// <returns></returns>
        bool IsSellCs(int sysSortId);

        /// <summary>
        /// Toggles the 3C number field for 3C categories, based on the is3CSort flag from the
        /// sort-selection event.
        /// </summary>
        void Set3CNumberState(bool is3CSort);
    }
}
