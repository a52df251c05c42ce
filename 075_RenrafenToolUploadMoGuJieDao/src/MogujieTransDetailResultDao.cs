// Per-tool copy of 076 QuaveZaTransDetailResultDao (QuaveZa), with the Mogujie names.
using System;
using System.Collections.Generic;
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.DataUtil;
using Open.Paipai.Util;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.UploadMoGuJie.Dao
{
    /// <summary>
    /// 获取转换结果数据
    /// </summary>
    public class MogujieTransDetailResultDao : BaseDao, IMogujieTransDetailResultDao
    {
        /// <summary>
        /// Reads every transfer record, sorted by Integrity, and returns the target items they
        /// point to. Returns an empty list, never null, when there is no session or no record has a
        /// target id.
        /// </summary>
        public IList<Sp_item> GetSpItemList()
        {
            IList<Sp_item> list = new List<Sp_item>();
            var session = Session;
            if (session != null)
            {
                // The where clause "0 = {0}" with 0 is always true, so this takes all transfer
                // records with no user filter.
                IList<Sp_transferRecord> sourceIdList = session.GetEntityListByWhere<Sp_transferRecord>("0 = {0} order by Integrity", 0);
                var targetIdList = GetTargetItemId(sourceIdList);
                if (!string.IsNullOrEmpty(targetIdList))
                {
                    // The ids are joined into the SQL text, not passed as parameters. This is only
                    // sound because they come from the integer Targetitemid.
                    list = session.GetEntityListByWhere<Sp_item>("id in(" + targetIdList + ")");
                }
            }
            return list;
        }

        public void OnDeleteItem(int id)
        {
            var session = Session;
            if (session != null)
            {
                session.DeleteByWhere<Sp_item>("id={0}", id);
            }
        }

        /// <summary>
        /// Same lookup, but keeps only records whose Integrity equals the argument. An empty or
        /// null searchName matches all records, otherwise the source item name is matched as a
        /// substring. Any exception is logged and null is returned, unlike the overload.
        /// </summary>
        public IList<Sp_item> GetSpitem(string searchName, int integrity)
        {            
            try
            {
                IList<Sp_item> list=new List<Sp_item>();
                #region
                var session = Session;
                if (session == null)
                {
                    return list;
                }
                if (string.IsNullOrEmpty(searchName))
                {                   
                    IList<Sp_transferRecord> sourceIdList = session.GetEntityListByWhere<Sp_transferRecord>("0 = {0} order by Integrity", 0);
                    var strId = string.Empty;
                    foreach (var item in sourceIdList)
                    {
                        if (item.Integrity == integrity)
                        {
                            if (string.IsNullOrEmpty(strId))
                            {
                                // The first id starts the list and each later id is preceded by a
                                // comma. For ids 5, 9, 12 the result is "5,9,12".
                                strId = item.Targetitemid.ToString();
                            }
                            else
                            {
                                strId = strId + "," + item.Targetitemid;
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(strId))
                    {
                        list = session.GetEntityListByWhere<Sp_item>(" id in(" + strId + ")");
                    }
                    return list; 
                }
                #endregion
                else
                {
                    // The search text goes in as a parameter. '%' and '_' typed by the user still
                    // act as LIKE wildcards.
                    var sourceIdList = session.GetEntityListByWhere<Sp_transferRecord>("sourceItemName like {0} order by Integrity", "%" + searchName + "%");
                    var targetIdList = string.Empty;
                    foreach (var item in sourceIdList)
                    {
                        #region
                        if (item.Integrity == integrity)
                        {
                            if (string.IsNullOrEmpty(targetIdList))
                            {
                                targetIdList = item.Targetitemid.ToString();
                            }
                            else
                            {
                                targetIdList = targetIdList + "," + item.Targetitemid;
                            }
                        }                        
                        #endregion
                    }
                    if (!string.IsNullOrEmpty(targetIdList))
                    {
                        list = session.GetEntityListByWhere<Sp_item>(" id in(" + targetIdList + ")");
                    }
                    return list;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return null;
            }
            
        }
        /// <summary>
        /// Like the filtered overload, but takes every Integrity value. It never returns null and
        /// does not catch exceptions.
        /// </summary>
        public IList<Sp_item> GetSpitem(string searchName)
        {
            var session = Session;
            IList<Sp_item> list = new List<Sp_item>();
            if (session != null)
            {
                IList<Sp_transferRecord> sourceIdList = new List<Sp_transferRecord>();
               
                if (string.IsNullOrEmpty(searchName))
                {
                    sourceIdList = session.GetEntityListByWhere<Sp_transferRecord>(" 0={0} order by Integrity", 0);
                }
                else
                {
                    sourceIdList = session.GetEntityListByWhere<Sp_transferRecord>("sourceItemName like {0} order by Integrity", "%" + searchName + "%");
                }
                
                var targetIdList = GetTargetItemId(sourceIdList);
                if (!string.IsNullOrEmpty(targetIdList))
                {
                  list= session.GetEntityListByWhere<Sp_item>(" id in(" + targetIdList + ")");
                }              
                
            } 

            return list;
        }

        /// <summary>
        /// Joins Targetitemid values with commas in list order, for example "3,7,7". Duplicates are
        /// kept. A null or empty list gives an empty string, which callers test before building "id
        /// in()".
        /// </summary>
        public string GetTargetItemId(IList<Sp_transferRecord> list)
        {
            var targetItemId = string.Empty;
            if (list != null && list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (string.IsNullOrEmpty(targetItemId))
                    {
                        targetItemId =list[i].Targetitemid.ToString();
                    }
                    else
                    {
                        targetItemId = targetItemId + "," + list[i].Targetitemid;
                    }

                }
            }
            return targetItemId;
        }
    }
}
