/*
 * Declares a presenter contract over IPresenterBase with two parameterless void calls, UpdateDb
 * and RepaireDbSchema.
 */
using Renrafen.ToolBox.Common;
                                                
namespace DatabaseUpdate {
    internal interface IDatabaseUpdatePresenter : Renrafen.ToolBox.Common.IPresenterBase {
        void UpdateDb();
        void RepaireDbSchema();
    }
}
