using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    /// <summary>
    /// 属性界面Presenter
    /// </summary>
    public interface IPropertyAlibabaPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 属性界面控件.
        /// </summary>
        UserControl PropertyAlibabaView { get; }

        /// <summary>
        /// 设置_alibaPresenter对应的View界面. 
        /// </summary>
        IPropertyAlibabaView PropertyAlibabaViewPage { get; set; }

        /// <summary>
        /// 类目改变事件.
        /// </summary>
        void OnChangeSysSort(int sortId);

        /// <summary>
        /// 类目改变事件.
        /// </summary>
        event ChangeSysSortEventHandler ChangeSysSort;

        /// <summary>
        /// 选择类目完毕事件.
        /// </summary>
        event SelectShopSortCompletedEventHandle SelectShopSortCompleted;

        /// <summary>
        /// 选择类目.
        /// </summary>
        void OnSelectSort();

        /// <summary>
        /// 更新所属类目
        /// </summary>
        /// <param name="sortId">类目标识</param>
        void OnShowSysSort(int sortId);

        /// <summary>
        /// 获取子类
        /// </summary>
        /// <param name="sortId">类目标识.</param>
        /// <param name="parentPropertyId">上级属性标识.</param>
        /// <param name="parentPropertyValue">上级属性值.</param>
        /// <returns>XML.</returns>
        string GetChildProperty(int sortId, int parentPropertyId, string parentPropertyValue);

        /// <summary>
        /// 获取默认值
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="propertyId"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        string GetDefaultValue(int sortId, string propertyId, string value);
       
        /// <summary>
        /// 获取属性视图实体
        /// </summary>
        /// <returns></returns>
        PropertyAlibabaViewEntity GetPropertyViewEntity();

        /// <summary>
        /// 加载属性
        /// </summary>
        /// <param name="SpPropertyList">属性集合．</param>
        void LoadProperty(IList<Sp_property> SpPropertyList);

        /// <summary>
        /// Selected sell specifications, grouped by key, each key holding a list of values.
        /// </summary>
        Dictionary<string, List<string>> GetSelectedProSpefic();

        /// <summary>
        /// 初始化 1688信息
        /// </summary>
        /// <param name="viewEntity">視圖實體</param>
        void InitAlibabaInfo(BaseInfoAlibabaViewEntity viewEntity);


        /// <summary>
        /// 检查
        /// </summary>
        /// <returns></returns>
        bool Check();

        /// <summary>
        /// 初始化属性和销售属性
        /// </summary>
        /// <param name="viewEntity">视图实体</param>
        void InitProertyAndSellPropertyInfo(BaseInfoAlibabaViewEntity viewEntity);

        /// <summary>
        /// 更改按钮的文本
        /// </summary>
        /// <param name="labelText">按钮的名称</param>
        void ChangeLabelText(string labelText);

        /// <summary>
        /// 1688商品基本信息视图实体
        /// </summary>
        /// <returns></returns>
        BaseInfoAlibabaViewEntity GetBaseInfoAlibabaViewEntity();

        /// <summary>
        /// 根据商品编号获取商品属性
        /// </summary>
        /// <param name="itemId">商品编号</param>
        /// <returns></returns>
        IList<Sp_property> GetPropertyList(int itemId);

        /// <summary>
        /// Stock count for one sell-property combination of the item, given as text.
        /// </summary>
        int GetCanSellCount(string sellProInfos, int itemId);
        /// <summary>
        /// Shows the given 1688 record in the property view.
        /// </summary>
        void LoadAliItem(Sp_alibabaItem alibabaItem);
        /// <summary>
        /// Builds the 1688 record from the current state of the view.
        /// </summary>
        Sp_alibabaItem GetSpAlibabaItem();
    }
}
