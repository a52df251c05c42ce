using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Item.IView
{
    /// <summary>
    /// 阿里巴巴销售信息View
    /// </summary>
    interface ISellInfoAlibabaView: IViewBase
    {
        /// <summary>
        /// 子页面Presenter属性
        /// </summary>
        IPresenter.ISellInfoAlibabaPresenter SellInfoAlibabaPresenter { get; set; }

        /// <summary>
        /// 显示特有的销售数量
        /// </summary>
        /// <param name="resultDic"></param>
        void LoadSpecificCountInfo(Dictionary<string, List<string>> resultDic);

        /// <summary>
        /// 显示特有sku
        /// </summary>
        /// <param name="resultDic"></param>
        void LoadSepcificSkuInfo(Dictionary<string, List<string>> resultDic);

        /// <summary>
        /// 保存
        /// </summary>
        void SaveCurrentInfo();

        /// <summary>
        /// 初始化阿里宝贝信息
        /// </summary>
        /// <param name="viewEntity"></param>
        void InitAlibabaInfo(BaseInfoAlibabaViewEntity viewEntity);

        /// <summary>
        /// 获取阿里宝贝附带信息
        /// </summary>
        /// <returns></returns>
        Sp_alibabaItem GetSpAlibabaItem();

        /// <summary>
        /// 检查价格
        /// </summary>
        /// <returns></returns>
        bool CheckPrice();

        /// <summary>
        /// 检查数量
        /// </summary>
        /// <returns></returns>
        bool CheckCount();

        /// <summary>
        /// 检查
        /// </summary>
        /// <returns></returns>
        bool Check();

        /// <summary>
        /// 获得Sp_sellProperty列表
        /// </summary>
        /// <returns></returns>
        IList<Sp_sellProperty> GetSellPropertyList();
    }
}
