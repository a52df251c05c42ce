/*
 * Data-access contract that loads the Qq_precedence records belonging to one shop id.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransSort.IDao
{
    interface ISetQQSortDao : ICommonDaoBase
    {
        IList<Qq_precedence> GetQQPrecedenceList(int shopId);
    }
}
