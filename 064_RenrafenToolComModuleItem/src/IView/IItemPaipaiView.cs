using System.Collections.Generic;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IView
{
    /// <summary>
    /// 宝贝编辑主界面拍拍页面接口
    /// </summary>
    interface IItemPaipaiView : IViewBase
    {
        /// <summary>
        /// 拍拍宝贝PresenterI接口
        /// </summary>
        IPresenter.IItemPaipaiPresenter ItemPaipaiPresenter
        {
            get;
            set;
        }

        /// <summary>
        /// 填充界面
        /// </summary>
        /// <param name="viewEntity">视图实体</param>
        void FillView(ItemPaipaiViewEntity viewEntity);

        /// <summary>
        /// 获取视图实体
        /// </summary>
        /// <returns></returns>
        ItemPaipaiViewEntity GetItemViewEntity();

        /// <summary>
        /// 填充系统分类复选框
        /// </summary>
        /// <param name="sysShopSortList">表示系统分类列表</param>
        void SetShopSort(IList<Sys_shopSort> sysShopSortList);

        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="initializeInfo"></param>
        void InitializeView(ItemPaipaiInitializeInfo initializeInfo);

        /// <summary>
        /// 加载描述视图
        /// </summary>
        /// <param name="descView"></param>
        void LoadDescView(UserControl descView);

        /// <summary>
        /// 显示城市信息
        /// </summary>
        /// <param name="cityList"></param>
        void BindingCity(IList<Sys_sysAddress> cityList);

        /// <summary>
        /// 加载属性
        /// </summary>
        /// <param name="viewEntity"></param>
        void LoadProperty(PropertyPaipaiViewEntity viewEntity);

        /// <summary>
        /// 加载销售属性
        /// </summary>
        /// <param name="viewEntity"></param>
        void LoadSellProperty(SellPropertyPaipaiViewEntity viewEntity);

        /// <summary>
        /// 显示错误信息
        /// </summary>
        /// <param name="dicEnumAndMsg"></param>
        void ShowErrMsg(Dictionary<DbEntity.ValidatorPaipaiEnum, string> dicEnumAndMsg);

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
        /// 自动填写价格
        /// </summary>
        /// <param name="price"></param>
        void FillPrice(string price);

        /// <summary>
        /// 自动填写数量
        /// </summary>
        /// <param name="nums"></param>
        void FillNums(string nums);

        /// <summary>
        /// 根据店铺选择显示对应的控件
        /// </summary>
        /// <param name="shopId"></param>
        void SetControls(int shopId);

        /// <summary>
        /// 显示指定的tab页
        /// </summary>
        /// <param name="tabPageType"></param>
        void ShowTab(TabPageTypeEnum tabPageType);

        /// <summary>
        /// 设置数量和数量的说明
        /// </summary>
        void SetBaseInfoForNumAndPrise();

        /// <summary>
        /// Fills the price from a min/max range, matching AutoFillPriceByMinMaxPrice.
        /// </summary>
        void FillPrice(decimal minPrice, decimal maxPrice);
    }
}
