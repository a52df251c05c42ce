using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.IView
{
    /// <summary>
    /// 一切描述性编辑均使用此界面
    /// </summary>
    public interface IDescView : IViewBase
    {
        /// <summary>
        /// The edited description is read and written through BodyHtml as HTML text.
        /// </summary>
        IDescPresenter DescPresenter { get; set; }
        string BodyHtml { get; set; }

        /// <summary>
        /// 去除描述自身原有的图片
        /// </summary>
        void RemoveUselessPictures();
        /// <summary>
        /// 提供错误提示信息
        /// </summary>
        /// <param name="msg"></param>
        void ShowMessage(string msg);

    }
}
