/*
 * Declares a view contract over IViewBase for the main tool host, driven by an IMainPresenter.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
                                                
namespace ToolViewHost {
    internal interface IToolViewHost : Renrafen.ToolBox.Common.IViewBase {
        App.Main.Presentation.IMainPresenter Presenter { get; set; }
        /// <summary>
        /// Closing, fetching and page display all identify a tool by its id plus an optional params
        /// string array.
        /// </summary>
        void CloseToolView(string toolId, params string[] args);
        void ShowUseDialog();
        /// <summary>
        /// Initialises the host from user, version, VIP and expiry values passed as separate
        /// arguments.
        /// </summary>
        void Initial(int userId, string userName, string nickName, string version, bool isVip, string expireTime, int remainDays);
        /// <summary>
        /// The activate flag goes in alongside the ToolViewBase being added.
        /// </summary>
        void AddToolView(Renrafen.ToolBox.Tool.ToolViewBase toolView, bool activate);
        Renrafen.ToolBox.Tool.ToolViewBase GetToolView(string toolId, params string[] args);
        Renrafen.ToolBox.Tool.ToolViewBase GetCurrentTool();
        void DisplayPage(string toolId, string pageName, params string[] args);
    }
}
