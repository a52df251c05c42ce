using System.Windows.Forms;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    /// <summary>
    /// 1688 描述界面Presenter
    /// </summary>
    internal interface IAlibabaDescPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 1688 描述控件
        /// </summary>
        UserControl AlibabaDescView { get; }

        /// <summary>
        /// 设置_alibaPresenter对应的View界面. 
        /// </summary>
        IAlibabaDescView AlibabaDescViewPage { get; set; }

        /// <summary>
        /// 显示商品拼好模式描述
        /// </summary>
        /// <param name="content">描述HTML</param>
        void InitAlibabaContent(string content);

        /// <summary>
        /// 获取拼好模式商品描述HTML
        /// </summary>
        /// <returns>拼好模式商品描述</returns>
        string GetContent();

        /// <summary>
        /// 填充商品信息到描述Document上
        /// </summary>
        void FillDetails();
    }
}
