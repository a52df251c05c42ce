/*
 * Declares the dialog for one item's video pictures and background audio: the presenter is
 * assigned through the property, and ShowView receives the item, the candidate pictures and how
 * many leading pictures start checked.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IView
{
    /// <summary>
    /// 设置单个商品的视频图片和背景音乐界面接口（对话框）
    /// </summary>
    public interface ISetVideoPicAndAudioView : IViewBase
    {
        ISetVideoPicAndAudioPresenter SetVideoPicAndAudioPresenter { get; set; }

        /// <param name="item">商品</param>
        /// <param name="picList">候选图片（本地路径或网址），已选的视频图片在前</param>
        /// <param name="checkedCount">默认勾选前几张</param>
        void ShowView(Sp_item item, IList<string> picList, int checkedCount);
    }
}
