/*
 * View contract for a skin selection dialog.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// ShowUseDialog takes the skins as a dictionary of SkinViewEntity keyed by string, so each key
    /// maps to at most one skin entry.
    /// </summary>
    interface ISkinView : Renrafen.ToolBox.Common.IViewBase
    {
        /// <summary>
        /// 相应的视图模型
        /// </summary>
        ISkinPresenter Presenter { get; set; }

        /// <summary>
        /// 展示对话框
        /// </summary>
        void ShowUseDialog(Dictionary<string,SkinViewEntity> dicSkin);  
    }
}
