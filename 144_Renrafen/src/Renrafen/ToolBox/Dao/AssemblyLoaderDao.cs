/*
 * Looks up the related tools for a tool code through the Session inherited from BaseDao.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Business.IService;
using Renrafen.DataUtil;

namespace Renrafen.ToolBox.Dao {
    /// <summary>
    /// 工具加载的Dao
    /// </summary>
    class AssemblyLoaderDao : BaseDao, IAssemblyLoaderDao, global::App.Contracts.Tools.IRelatedToolDao {

        /// <summary>
        /// 获取工具的关联工具
        /// </summary>
        public IList<DbEntity.Tool_rel> GetRelTools(string toolCode) {
            // Returns every Tool_rel row whose toolCode equals the argument.
            return Session.GetEntityListByWhere<DbEntity.Tool_rel>("toolCode={0}",toolCode);
        }
    }
}
