/*
 * Declares editing of frequently used tools on IPresenterBase, addressed by slot index or by tool
 * code. Add and edit return the resulting ToolViewEntity, and a keyword search returns a list of
 * them.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using System.Collections.Generic;

namespace Renrafen.ToolBox.IPresenter {
    /// <summary>
    /// 常用工具Presenter接口定义
    /// </summary>
    internal interface IOftenToolsPresenter : IPresenterBase
    {
        ToolViewEntity AddOftenTool(int indexNum);

        IList<ToolViewEntity> SearchToolsByKeys(string keys);

        ToolViewEntity EditOftenTool(int indexNum, string toolCode);

        void DelOftenTool(string toolCode);

        void MoveLeftOftenTool(string toolCode);

        void MoveRightOftenTool(string toolCode);
    }
}
