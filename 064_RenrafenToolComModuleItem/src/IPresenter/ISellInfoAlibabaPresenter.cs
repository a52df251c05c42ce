using System.Collections.Generic;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    /// <summary>
    /// Contract for the Alibaba sell-info tab. It shares the base-property presenter so quantities
    /// and SKUs can follow the selected property values.
    /// </summary>
    interface ISellInfoAlibabaPresenter: ICommonPresenterBase, IPresenterBase
    {
        /// <summary>
        /// 视图
        /// </summary>
        UserControl SellInfoAlibabaView { get; }

        /// <summary>
        /// 阿里巴巴基本属性Presenter
        /// </summary>
        IPropertyAlibabaPresenter  PropertyAlibabaPresenter { get; set; }  

        /// <summary>
        /// 显示特有的销售数量
        /// </summary>
        /// <param name="resultDic"></param>
        void LoadSpecificCountInfo(Dictionary<string, List<string>> resultDic);

        /// <summary>
        /// 保存
        /// </summary>
        void SaveCurrentInfo();

        /// <summary>
        /// 初始化阿里宝贝
        /// </summary>
        /// <param name="viewEntity"></param>
        void InitAlibabaInfo(BaseInfoAlibabaViewEntity viewEntity);

        /// <summary>
        /// 改变果指定层级的LabelText
        /// </summary>
        /// <param name="labelText"></param>
        void ChangeLabelText(string labelText);

        /// <summary>
        /// 获取阿里宝贝附带信息
        /// </summary>
        /// <returns></returns>
        Sp_alibabaItem GetSpAlibabaItem();

        /// <summary>
        /// 验证
        /// </summary>
        /// <returns></returns>
        bool Check();

        /// <summary>
        /// 获取可以售卖的数量
        /// </summary>
        /// <returns></returns>
        int GetCanSellCount(string sellProInfos, int itemId);

        /// <summary>
        /// 获得SellProperty
        /// </summary>
        /// <returns></returns>
        IList<Sp_sellProperty> GetSellPropertyList();
    }
}
