/*
 * Declares two parameterless actions: UpdateDb and RepaireDbSchema.
 */
#region

using Renrafen.ToolBox.Common;

#endregion

namespace Renrafen.ToolBox.IPresenter
{
    internal interface IUpdateDbPresenter : IPresenterBase
    {
        void UpdateDb();
        void RepaireDbSchema();
    }
}
