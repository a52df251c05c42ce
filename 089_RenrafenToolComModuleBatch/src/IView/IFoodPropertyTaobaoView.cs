/*
 * Declares the Taobao food licence view that its presenter drives. It refreshes the item list and
 * fills in text values.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// 淘宝：食品卫生许可证的视图
    /// </summary>
    internal interface IFoodPropertyTaobaoView : IViewBase
    {
        IFoodPropertyTaobaoPresenter FoodPropertyTaobaoPresenter { get; set; }

        void RrefreshList(IList<BatchItemViewEntity> list);

        /// <summary>
        /// The isSave flag is passed in with the prompt.
        /// </summary>
        void InitView(string promptMsg, bool isSave);

        void SetTextValue();

        /// <summary>
        /// Returns the user's DialogResult.
        /// </summary>
        DialogResult ShowBesureMsgBox(string msg);

        void CloseView();
    }
}
