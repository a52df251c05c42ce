/*
 * Thin service over the gather-source settings. Each method passes straight through to the DAO, so
 * counting, ordering and persistence of the source list are all left to it.
 */
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IDao;
using Renrafen.Tool.BookGather.IService;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.Service
{
    /// <summary>
    /// 采集来源网站设置
    /// </summary>
    public class GatheSourceSetService : IGatheSourceSetService, IServiceBase
    {
        private IGatheSourceSetDao _gatheSourceSetDao;

        public GatheSourceSetService(IGatheSourceSetDao gatheSourceSetDao)
        {
            _gatheSourceSetDao = gatheSourceSetDao;
        }

        public int GetCount()
        {
            return _gatheSourceSetDao.GetGatherSourceCount();
        }

        /// <summary>
        /// 来源网站，按采集顺序
        /// </summary>
        public IList<Sp_gatherSourceSet> GetUserGatherSetInfo()
        {
            return _gatheSourceSetDao.GetSpGatherSourceSet();
        }

        /// <summary>
        /// Insert and update are separate DAO calls. This service does not check which one a given
        /// list needs, so the caller must choose.
        /// </summary>
        public void InsertUserSetInfo(IList<Sp_gatherSourceSet> spGatherSourceSetList)
        {
            _gatheSourceSetDao.InsertGatherSourceSet(spGatherSourceSetList);
        }

        public void UpdateUserGatherSetInfo(IList<Sp_gatherSourceSet> spGatherSourceSetList)
        {
            _gatheSourceSetDao.UpdateUserSpGatherSourceSet(spGatherSourceSetList);
        }
    }
}
