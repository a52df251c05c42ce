/*
 * Declares a service contract over IServiceBase for repairing schemas and updating databases, with
 * each main-database call paired with a per-tool call.
 */
using Renrafen.ToolBox.Common;
                                                
namespace DatabaseRepair {
    internal interface IDatabaseRepairService : Renrafen.ToolBox.Common.IServiceBase {
        void RepaireDbSchema();
        void RepaireToolDbSchema(string toolId, string dbPath);
        /// <summary>
        /// The update calls return bool, while the repair calls return void; the tool variants add
        /// a toolId and a dbPath to the version pair.
        /// </summary>
        bool UpdateDb(string oldVersion, string newVersion);
        bool UpdateToolDb(string toolId, string dbPath, string oldVersion, string newVersion);
        void UpdateData(string oldVersion, string newVersion);
    }
}
