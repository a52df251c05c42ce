using System.Collections.Generic;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IView
{
    /// <summary>
    /// 宝贝编辑主界面阿里巴巴页面接口
    /// </summary>
    public interface IItemAlibabaView : IViewBase
    {
        /// <summary>
        /// 阿里巴巴宝贝PresenterI接口
        /// </summary>
        IPresenter.IItemAlibabaPresenter ItemAlibabaPresenter
        {
            get;
            set;
        }

        /// <summary>
        /// 填充界面
        /// </summary>
        /// <param name="viewEntity">视图实体</param>
        void FillView(ItemAlibabaViewEntity viewEntity);

        /// <summary>
        /// 获取视图实体
        /// </summary>
        /// <returns></returns>
        ItemAlibabaViewEntity GetItemViewEntity();

        /// <summary>
        /// 填充系统分类复选框
        /// </summary>
        /// <param name="sysShopSortList">表示系统分类列表</param>
        void SetShopSort(IList<Sys_shopSort> sysShopSortList);

        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="initializeInfo"></param>
        void InitializeView(ItemAlibabaInitializeInfo initializeInfo);

        /// <summary>
        /// 加载描述视图
        /// </summary>
        /// <param name="descView"></param>
        void LoadDescView(UserControl descView);
        
        /// <summary>
        /// 加载属性
        /// </summary>
        /// <param name="PropertyList"></param>
        void LoadProperty(IList<DbEntity.Sp_property> PropertyList);

        /// <summary>
        /// 显示错误信息
        /// </summary>
        /// <param name="dicEnumAndMsg"></param>
        void ShowErrMsg(Dictionary<DbEntity.ValidatorAlibabaEnum, string> dicEnumAndMsg);

        /// <summary>
        /// 清空提示框
        /// </summary>
        void SetControlTipClear();

        /// <summary>
        /// 显示指定的tab页
        /// </summary>
        /// <param name="tabPageType"></param>
        void ShowTab(TabPageTypeEnum tabPageType);       

        /// <summary>
        /// 设置数量和数量的说明
        /// </summary>
        void SetBaseInfoForNumAndPrise();
    }
}
