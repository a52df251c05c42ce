/*
 * Declares the batch video picture dialog; its presenter is set through the property and ShowView
 * receives the ids of the items to set pictures for.
 */
using System.Collections.Generic;
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IView
{
    /// <summary>
    /// 为多个商品批量设置视频图片的对话框接口
    /// </summary>
    public interface ISetMultipleVideoPicView : IViewBase
    {
        ISetMultipleVideoPicPresenter SetMultipleVideoPicPresenter { get; set; }

        void ShowView(IList<int> itemIdList);
    }
}
