/*
 * Declares settings handling on IPresenterBase: Start, and OnSave, which takes a SetViewEntity.
 */
#region

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;

#endregion

namespace Renrafen.ToolBox.IPresenter
{
    internal interface ISetPresenter : IPresenterBase
    {
        void Start();

        // 保存系统设置
        void OnSave(SetViewEntity setViewEntity);
    }
}
