/*
 * Thin service that passes QQ precedence lookups for a shop straight to ISetQQSortDao. The DAO is
 * registered with the base service in the constructor.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.TransSort.IDao;
using Renrafen.Tool.ComModule.TransSort.IService;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.TransSort.Service
{
    class SetQQSortService : CommonBaseService, ISetQQSortService
    {
        private ISetQQSortDao _setQQSortDao;
        public SetQQSortService(ISetQQSortDao setQQSortDao)
        {
            _setQQSortDao = setQQSortDao;
            RegisterDao(_setQQSortDao);
        }

        public IList<Qq_precedence> GetQQPrecedenceList(int shopId)
        {
           // No caching or filtering happens here; each call is a fresh DAO query.
           return _setQQSortDao.GetQQPrecedenceList(shopId);
        }
    }
}
