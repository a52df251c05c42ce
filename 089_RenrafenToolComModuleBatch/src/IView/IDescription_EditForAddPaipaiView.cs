/*
 * Declares the Paipai custom header and footer add dialog. It uses the same presenter type as the
 * Paipai header and footer view and is initialised with a text and a key.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IPresenter;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// 拍拍：自定义添加页眉页尾的视图
    /// </summary>
    internal interface IDescription_EditForAddPaipaiView : IViewBase
    {
        IDescriptionPaipaiPresenter DescriptionPaipaiPresenter { get; set; }

        void InitView(string text, string key);

        void CloseView();
    }
}
