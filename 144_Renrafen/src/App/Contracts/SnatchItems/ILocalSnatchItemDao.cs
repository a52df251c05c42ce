/*
 * Data access contract for local Snatch_item records: a presence check, a lookup by string, and
 * two inserts, one taking a Snatch_item and one taking ten loose fields.
 */
namespace App.Contracts.SnatchItems
{
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;

    internal interface ILocalSnatchItemDao : IDaoBase
    {
        bool HasLocalItem();
        Snatch_item GetMyItem(string p0);
        void InsertToLocalItemOfMyItem(Snatch_item p0);
        void InsertToLocalItemOfOtherItem(int p0, string p1, int p2, int p3, int p4, string p5, int p6, int p7, int p8, string p9);
    }
}
