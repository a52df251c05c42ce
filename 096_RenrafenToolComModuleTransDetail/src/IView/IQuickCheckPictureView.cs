/*
 * Contract for a picture-check window that lists check entities, embeds a description editor
 * passed in as a UserControl, redraws the selected entity and closes.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.IView
{
    internal interface IQuickCheckPictureView : IViewBase
    {
        IQuickCheckPicturePresenter QuickCheckPicturePresenter { get; set; }
        void ShowView(List<ItemPicCheckViewEntity> list);
        void LoadDescView(UserControl descView);
        void RefreshView(ItemPicCheckViewEntity selectedViewEntity);
        void ClosView();
    }
}
