/*
 * Reads the system category tree in Sys_sysSort for one sort type. Every query skips rows with
 * Isdelete=2 or Isbbs=3. Leaf categories are found by taking all ids and removing any id that
 * appears as some row's Parentid.
 */
using App.Dao.Base;
using App.Sort.Data;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;

namespace SortData
{
    internal class SortDao : DataAccessBase, ISortDao, Renrafen.ToolBox.Common.IDaoBase
    {

        /// <summary>
        /// 获取分类列表
        /// </summary>
        /// <param name="parentId"></param>
        /// <param name="sortType"></param>
        /// <returns></returns>
        public IList<Sys_sysSort> GetSortList(int parentId, int sortType)
        {
            // Returns only the direct children of parentId, not the deeper levels.
            string sql = "Parentid=@0 and Sorttype=@1 and Isdelete<>2 and Isbbs<>3";
            return CreateSession().GetEntityListByWhere<Sys_sysSort>(sql, parentId, sortType);
        }
        /// <summary>
        /// 根据传递的关键词搜索分类
        /// </summary>
        /// <param name="sortType"></param>
        /// <param name="description"></param>
        /// <returns></returns>
        public IList<Sys_sysSort> SearchSortList(int sortType, string description)
        {
            string sql = "Where Sorttype=@0 and Description like @1 and Isdelete<>2 and Isbbs<>3 order by Parentid,Indexnum";
            // The keyword is wrapped in % on both sides for a substring match, so an empty keyword
            // gives "%%" and matches every non-null description. Results are ordered by parent,
            // then by position.
            return CreateSession().GetEntityListByWhere<Sys_sysSort>(sql, sortType, "%" + description + "%");
        }
        /// <summary>
        /// 根据 Id 获取详细信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Sys_sysSort GetSortById(int id)
        {
            return CreateSession().GetEntityByKey<Sys_sysSort>(id);
        }

        /// <summary>
        /// 获取所有的无子类分类列表
        /// </summary>
        /// <returns></returns>
        public IList<int> GetAllSortIdWhichHasNoChild(int sortType)
        {
            //查找所有的父类Id
            
            string sql2 = "select Distinct(Parentid) From Sys_sysSort Where  Isdelete<>2 and Isbbs<>3 and Sorttype=@0";

            System.Data.DataTable dt = CreateSession().GetDataTable(sql2, sortType);

            // Serves as a set of parent ids; assigning by index means duplicate keys do not throw.
            Dictionary<int, int> dic = new Dictionary<int, int>();
            int count = dt.Rows.Count;
            int v = 0;
            for (int i = 0; i < count; i++)
            {
                v = DataConvert.ToInt(dt.Rows[i][0]);
                dic[v] = v;
            }

            // Example: with ids 1, 2 and 3 and parents 0 and 1, id 1 is removed, which leaves 2
            // and 3.
            IList<int> result = CreateSession().GetIdListByWhere<Sys_sysSort>("Isdelete<>2 and Isbbs<>3 and Sorttype=@0", sortType);
            //可查询到的分类 移除 父分类
            for (int i = 0; i < result.Count; i++)
            {
                if (dic.ContainsKey(result[i]))
                {
                    result.RemoveAt(i);
                    // Steps back after RemoveAt so that the element shifted into slot i is checked
                    // as well.
                    i--;
                }
            }
            return result;
        }
    }
}
