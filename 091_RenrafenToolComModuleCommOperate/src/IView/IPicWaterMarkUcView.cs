/*
 * Watermark settings view, shown with flags for Paipai, watermarking and Weibo selection.
 */
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IView
{
    public interface IPicWaterMarkUcView : IViewBase
    {
        IPicWaterMarkUcPresenter Present { get; set; }

        void ShowView(bool isPaipai, bool isWaterPic, bool isSelectedWeibo);
    }
}
