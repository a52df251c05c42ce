using Renrafen.ToolBox.Common;

namespace App.Contracts.LocalItems
{
    /// <summary>
    /// The contract of LocalItemDao, as its callers use it.
    /// </summary>
    internal interface ISnatchItemDao : Renrafen.ToolBox.Common.IDaoBase
    {
        Renrafen.ToolBox.DbEntity.Snatch_localitem GetItem();
        void DeleteTaskNoUse();
        void DeleteLocalItemById(int id);
        void UpdateMyItem(int id, string result);
    }
}
