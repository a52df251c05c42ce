/*
 * Reads the QQ attribute precedence rows of one shop through the Session inherited from
 * CommonBaseDao.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.TransSort.IDao;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.TransSort.Dao
{
    class SetQQSortDao : CommonBaseDao, ISetQQSortDao
    {
        #region ISetQQSortDao 成员

        /// <summary>
        /// 获取QQ的属性优先级
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IList<Qq_precedence> GetQQPrecedenceList(int shopId)
        {
            IList<Qq_precedence> qqPrecedenceList = new List<Qq_precedence>();
            // The empty list made above is discarded; the caller gets the query result as it comes
            // back.
            qqPrecedenceList = this.Session.GetEntityListByWhere<Qq_precedence>("shopId={0}", shopId);
            return qqPrecedenceList;
        }

        #endregion
    }
}
