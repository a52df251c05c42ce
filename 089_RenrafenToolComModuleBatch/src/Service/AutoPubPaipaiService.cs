/*
 * Writes one edited value to a whole batch of items by handing the ids and the value to the
 * injected DAO, which the constructor also registers with the base service. Save does nothing when
 * the id list is null or empty or the value is null or empty.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    internal class AutoPubPaipaiService : CommonBaseService, IAutoPubPaipaiService
    {
        private IAutoPubPaipaiDao _autoPubPaipaiDao;
        public AutoPubPaipaiService(IAutoPubPaipaiDao autoPubPaipaiDao)
        {
            _autoPubPaipaiDao = autoPubPaipaiDao;
            RegisterDao(_autoPubPaipaiDao);
        }

        public void Save(IList<int> itemIds, string editValue)
        {
            if (null == itemIds || 0 >= itemIds.Count || string.IsNullOrEmpty(editValue))
            {
                return;
            }
            _autoPubPaipaiDao.Save(itemIds, editValue);
        }
    }
}
