/*
 * Declares the start page presenter on IPresenterBase: a UserControl view and its setup, and
 * handlers for frequently used tools keyed by tool code, where add and edit also take an index. It
 * also declares handlers for tool clicks, more tools by ToolSortTypeEnum, and opening a web url.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using System.Windows.Forms;

namespace Renrafen.ToolBox.IPresenter {
    /// <summary>
    /// 启动页Presenter接口定义
    /// </summary>
    internal interface IStartPagePresenter : IPresenterBase
    {
        UserControl StartPageView { get; }

        void InitialStartPageView();

        void OnOftenToolsMoveRight(string toolCode);

        void OnOftenToolsMoveLeft(string toolCode);

        void OnOftenToolsAdd(int indexNum);

        void OnOftenToolsDel(string toolCode);

        void OnOftenToolsEdit(string toolCode,int indexNum);

        void OnToolsClick(string toolCode, string toolName);

        void OnMoreTools(ToolSortTypeEnum toolSortType);

        void OnOpenWebUrl(string url);
    }
}
