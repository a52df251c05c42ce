using Renrafen.ToolBox.Common;

using Renrafen.CommonUtil;
using Renrafen.Data.DataUtility;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Item.ViewEntity;

namespace Renrafen.Tool.ComModule.Item.IView
{
    /// <summary>
    /// 宝贝描述标签页View接口
    /// </summary>
    interface IDescView : IViewBase
    {
        #region 属性

        /// <summary>
        /// 子页面Presenter属性
        /// </summary>
        IPresenter.IDescPresenter DescPresenter { get; set; }

        /// <summary>
        /// body中的Html
        /// </summary>
        string BodyHtml { get; set; }

        #endregion 属性

        #region 方法

        /// <summary>
        /// 删除描述里无用的图片
        /// </summary>
        /// <remarks>删除链接外的散图</remarks>
        void RemoveUselessPictures();

        /// <summary>
        /// 弹出信息
        /// </summary>
        /// <param name="msg">要显示的信息</param>
        void ShowMessage(string msg);

        #endregion 方法
    }
}
