/*
 * Declares the view for editing pictures and adding audio; its presenter is set through the
 * property and ShowView receives the Sp_item list to work on.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IView
{
    /// <summary>
    /// 编辑图片和添加音频界面接口
    /// </summary>
    public interface IEditPicAndAddAudioView : IViewBase
    {
        IEditPicAndAddAudioPresenter EditPicAndAddAudioPresenter { get; set; }

        void ShowView(IList<Sp_item> spItemList);
    }
}
