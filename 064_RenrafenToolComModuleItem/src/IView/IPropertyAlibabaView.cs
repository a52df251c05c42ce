using System.Collections.Generic;

using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Item.IView
{
    /// <summary>
    /// 阿里巴巴属性视图接口
    /// </summary>
    public interface IPropertyAlibabaView : IViewBase
    {
        /// <summary>
        /// 阿里巴巴页View接口属性
        /// </summary>
        IPresenter.IPropertyAlibabaPresenter PropertyAlibabaPresenter{ get; set; }

        /// <summary>
        /// 获得选中属性值
        /// </summary>
        /// <returns></returns>
        Dictionary<string, List<string>> GetSelectedProSpefic();

        /// <summary>
        /// 显示新建平台分类窗口
        /// </summary>
        /// <param name="bean"></param>
        void ShowNewSysSysSort(Bean bean);

        /// <summary>
        /// 常规属性的可用属性
        /// </summary>
        /// <param name="PropertyList"></param>
        void LoadProperty(IList<Sp_property> PropertyList);

        /// <summary>
        /// Validates the entered properties. Returns false if saving should stop.
        /// </summary>
        bool Check();

        /// <summary>
        /// 初始化阿里宝贝
        /// </summary>
        /// <param name="viewEntity"></param>
        void InitAlibabaInfo(BaseInfoAlibabaViewEntity viewEntity);

        /// <summary>
        /// 初始化dgv
        /// </summary>
        /// <param name="sysSortId"></param>
        void InitDgvProperty(int sysSortId);

        /// <summary>
        /// 加载附加信息
        /// </summary>
        /// <param name="alibabaItem"></param>
        void LoadAliItem(Sp_alibabaItem alibabaItem);

        /// <summary>
        /// 改变大类按钮上的Text
        /// </summary>
        /// <param name="labelText"></param>
        void ChangeLabelText(string labelText);

        /// <summary>
        /// 加载附加图片信息
        /// </summary>
        /// <param name="picretureInfoList"></param>
        void InitPictureInfo(List<PictureInfo> picretureInfoList);

        /// <summary>
        /// 获得基本信息视图实体
        /// </summary>
        /// <returns></returns>
        BaseInfoAlibabaViewEntity GetBaseInfoAlibabaViewEntity();

        /// <summary>
        /// 获得属性视图实体
        /// </summary>
        /// <returns></returns>
        IList<Sp_property> GetPropertyList();

        /// <summary>
        /// 获得附加信息项目拥有的附加信息
        /// </summary>
        /// <returns></returns>
        Sp_alibabaItem GetSpAlibabaItem();
    }
}
