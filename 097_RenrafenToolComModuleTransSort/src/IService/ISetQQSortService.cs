/*
 * Service contract that returns the Qq_precedence records for one shop id.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.TransSort.IService
{
    public interface ISetQQSortService : ICommonServiceBase
    {
        IList<Qq_precedence> GetQQPrecedenceList(int shopId);
    }
}
