/*
 * Carries one item's id, name, code and photo; the shop lookup uses only name and code.
 */
namespace Renrafen.Tool.ComModule.TransSort.ViewEntity
{
    using Renrafen.Tool.ComModule.DbEntity;

    public class CheckRepeatSpitemViewEntity
    {
        public int ItemId { get; set; }

        public string ItemName { get; set; }

        public string ItemCode { get; set; }

        public string Photo { get; set; }
    }
}
