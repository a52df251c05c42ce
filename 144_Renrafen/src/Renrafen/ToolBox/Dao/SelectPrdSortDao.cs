/*
 * Reads the per-system product sort tree stored in Sys_sysSort, where each row points to its
 * parent through parentId. It lists the children of one parent, searches sort names by substring,
 * loads a sort by key and finds the leaf sorts of a system.
 */
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.Dao
{
    class SelectPrdSortDao : BaseDao, ISelectPrdSortDao
    {
        /// <summary>
        /// 获取分类列表
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="parentId"></param>
        /// <returns></returns>
        public IList<Sys_sysSort> GetSortList(int sysId,int parentId)
        {
            // Returns only the direct children of parentId within sysId, not deeper descendants.
            String whereStr = "sysId={0} and parentId={1}";
            object[] param = new object[] { sysId, parentId };
            IList<Sys_sysSort> sysSorts = Session.GetEntityListByWhere<Sys_sysSort>(whereStr, param);
            return sysSorts;
        }

        /// <summary>
        /// 根据分类名称查询该系统的所有分类（搜索功能）
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="sortNameKey"></param>
        /// <returns></returns>
        public IList<Sys_sysSort> SearchSortList(int sysId,string sortNameKey)
        {
            // Matches sorts at any depth of the system whose name contains the key after
            // DbUtil.OerateSpecialChar.
            String whereStr = "sysId={0} and name like '%" + DbUtil.OerateSpecialChar(sortNameKey) + "%'";
            object[] param = new object[] { sysId };
            IList<Sys_sysSort> sysSorts = Session.GetEntityListByWhere<Sys_sysSort>(whereStr, param);
            return sysSorts;
        }

        /// <summary>
        /// 获取分类
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public Sys_sysSort GetSortById(int sortId)
        {
            return Session.GetEntityByKey<Sys_sysSort>(sortId);
        }

        /// <summary>
        /// 获取不存在子节点的分类编号
        /// </summary>
        /// <returns></returns>
        public IList<int> GetAllSortIdWhichHasNoChild(int sysId)
        {
            // Collects every parentId used in the system into a dictionary that works as a set,
            // then removes each sort id found there. What remains are sorts with no children: for
            // ids 1, 2 and 3 where 2 and 3 have parent 1, the result is 2 and 3.
            Session session = Session;
            string sql = "select distinct parentid from sys_sysSort where sysId={0}";
            object[] param = new object[] { sysId };
            DataTable dt = session.GetDataTable(sql, param);
            Dictionary<int, int> parentSortIdDic = new Dictionary<int, int>();
            int count = dt.Rows.Count;
            int tempValue = 0;
            for (int i = 0; i < count; i++)
            {
                tempValue = Renrafen.CommonUtil.DataConvert.ToInt(dt.Rows[i][0]);
                parentSortIdDic[tempValue] = tempValue;
            }
            IList<int> idList = session.GetIdListByWhere<Sys_sysSort>("sysId={0}", param);
            for (int i = 0; i < idList.Count; i++)
            {
                if (parentSortIdDic.ContainsKey(idList[i]))
                {
                    // i steps back after RemoveAt so the element shifted into position i is not
                    // skipped.
                    idList.RemoveAt(i);
                    i--;
                }
            }
            return idList;
        }
    }
}
