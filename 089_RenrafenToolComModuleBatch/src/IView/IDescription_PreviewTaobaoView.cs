/*
 * Declares the Taobao header and footer preview view. A list box is filled with description
 * entities, and the view shows one selected entity at a time.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// 淘宝：预览页眉页尾的视图
    /// </summary>
    internal interface IDescription_PreviewTaobaoView : IViewBase
    {
        IDescriptionTaobaoPresenter DescriptionTaobaoPresenter { get; set; }

        void ShowView();

        void InitListBox(IList<DescriptionViewEntity> list);

        /// <summary>
        /// Takes the entity picked in the list box.
        /// </summary>
        void RefreshView(DescriptionViewEntity selectedViewEntity);

        void CloseView();
    }
}
