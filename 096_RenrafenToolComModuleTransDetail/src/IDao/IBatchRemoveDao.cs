/*
 * Declares a data-access contract that adds one member to the base contracts: an update that
 * writes content for an item id.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.IDao
{
    public interface IBatchRemoveDao : ICommonDaoBase, IDaoBase
    {
        void Update(int itemId, string content);
    }
}
