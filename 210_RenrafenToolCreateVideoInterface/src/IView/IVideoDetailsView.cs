/*
 * Declares the video details view: ShowView opens it with its presenter, the detail rows and a
 * CreateVideoEndViewEntity, and ShowDetailsResult passes it a further detail list to show as the
 * result.
 */
using System.Collections.Generic;
using Renrafen.Tool.CreateVideo.DbEntity;
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IView
{
    /// <summary>
    /// 视频明细界面接口
    /// </summary>
    public interface IVideoDetailsView : IViewBase
    {
        void ShowView(IVideoDetailsPresenter presenter, IList<VideoDetails> detailList, CreateVideoEndViewEntity viewEntity);

        void ShowDetailsResult(IList<VideoDetails> detailList);
    }
}
