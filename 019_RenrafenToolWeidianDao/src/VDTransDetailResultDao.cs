/*
 * Lists, searches and deletes items produced by a transfer. Each list method reads
 * sp_transferRecord rows and turns their Targetitemid values into a comma-separated id string. It
 * then loads the Sp_item rows whose id is in that string. The two GetSpitem overloads differ in
 * two ways: one keeps only records of a given Integrity and catches and logs errors, while the
 * other keeps every matching record. An empty id string skips the item query and yields an empty
 * list.
 */
using System;
using Open.Paipai.Util;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Weidian.IDao;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.Weidian.Dao
{
    public class VDTransDetailResultDao : BaseDao,IVDTransDetailResultDao
    {
        #region 得到搬家详情中显示出的列表中的商品信息
        /// <summary>
        /// 得到搬家详情中显示出的列表中的商品信息 从sp_transferRecord得到targetid之后从sp_item得到详细信息
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemList()
        {
            IList<Sp_item> spitemList = new List<Sp_item>();
            if(Session!=null)
            {
                // The condition 0 = 0 is always true, so every transfer record is read. The
                // Integrity ordering applies only to these records; the id in(...) query that
                // follows sets no order of its own.
                IList<Sp_transferRecord> list = Session.GetEntityListByWhere<Sp_transferRecord>("0 = {0} order by Integrity", 0);
                string strItemId = GetTargetItemId(list);
                // Skipping the item query on an empty string avoids the clause id in(), and the
                // empty list created above is returned.
                if(!string.IsNullOrEmpty(strItemId))
                {
                    spitemList = Session.GetEntityListByWhere<Sp_item>(" id in(" + strItemId + ")");
                }
            }
            return spitemList;
        }
        #endregion

        #region 通过itemId删除sp_Item
        /// <summary>
        /// 通过id删除sp_Item
        /// </summary>
        /// <param name="id"></param>
        public void OnDeleteItem(int id)
        {
            // Removes only the sp_item row with this id; transfer records that point at it are
            // left as they are.
            if (Session != null)
                Session.DeleteByWhere<Sp_item>("id={0}", id);
        }
        #endregion 

        #region  通过关键字查找商品
        /// <summary>
        /// 通过关键字查找商品
        /// </summary>
        /// <param name="searchName"></param>
        /// <returns></returns>
        public IList<Sp_item> GetSpitem(string searchName,int integrity)
        {
            // Any exception is logged and turned into a null return, so callers get null for a
            // failure and an empty list for no matches.
            try
            {
                IList<Sp_item> spitemList = new List<Sp_item>();
                if (Session == null)
                    return spitemList;
                // A null or empty searchName reads all records; otherwise only records whose
                // sourceItemName contains the text are read.
                if (string.IsNullOrEmpty(searchName))
                {
                    IList<Sp_transferRecord> result1 = Session.GetEntityListByWhere<Sp_transferRecord>("0 = {0} order by Integrity", 0);
                    string strItemId = string.Empty;
                    foreach (var transferEntity in result1)
                    {
                        // Integrity is filtered here in memory, not in SQL. For example, records
                        // with targets 5 (Integrity 1), 9 (Integrity 2) and 12 (Integrity 1), with
                        // integrity 1, give "5,12".
                        if (transferEntity.Integrity == integrity)
                        {
                            if (string.IsNullOrEmpty(strItemId))
                            {
                                strItemId = transferEntity.Targetitemid.ToString();
                            }
                            else
                            {
                                strItemId = strItemId + "," + transferEntity.Targetitemid.ToString();
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(strItemId))
                    {
                        spitemList = Session.GetEntityListByWhere<Sp_item>(" id in(" + strItemId + ")");
                    }
                    return spitemList;
                }
                else
                {
                    // The search text is wrapped in % so the like test matches it anywhere in
                    // sourceItemName.
                    IList<Sp_transferRecord> result = Session.GetEntityListByWhere<Sp_transferRecord>("sourceItemName like {0} order by Integrity", "%" + searchName + "%");
                    string strItemId = string.Empty;
                    foreach (var transferEntity in result)
                    {
                        if (transferEntity.Integrity == integrity)
                        {
                            if (string.IsNullOrEmpty(strItemId))
                            {
                                strItemId = transferEntity.Targetitemid.ToString();
                            }
                            else
                            {
                                strItemId = strItemId + "," + transferEntity.Targetitemid.ToString();
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(strItemId))
                    {
                        spitemList = Session.GetEntityListByWhere<Sp_item>(" id in(" + strItemId + ")");
                    }
                    return spitemList;
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(ex);
                return null;
            }

        }
        #endregion

        /// <summary>
        /// 通过关键字查找商品
        /// </summary>
        /// <param name="searchName"></param>
        /// <returns></returns>
        public IList<Sp_item> GetSpitem(string searchName)
        {
            IList<Sp_item> spitemList = new List<Sp_item>();
            if (Session != null)
            {
                IList<Sp_transferRecord> result=new List<Sp_transferRecord>();
                // Runs the same search as the two-argument overload, but without the Integrity
                // filter and without the try/catch, so errors reach the caller.
                if (string.IsNullOrEmpty(searchName))
                {
                    result = Session.GetEntityListByWhere<Sp_transferRecord>(" 0={0} order by Integrity", 0);
                }
                else
                {
                    result = Session.GetEntityListByWhere<Sp_transferRecord>("sourceItemName like {0} order by Integrity", "%" + searchName + "%");
                }
               
                // The joined target ids of all matching records, in Integrity order, become the id
                // list for the item query.
                string strItemId = GetTargetItemId(result);
                if (!string.IsNullOrEmpty(strItemId))
                {
                    spitemList = Session.GetEntityListByWhere<Sp_item>(" id in(" + strItemId + ")");
                }
            }
            return spitemList;
        }
        #region 得到搬家过后的商品的id拼接字符串
        /// <summary>
        /// 得到搬家过后的商品的id拼接字符串
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public string GetTargetItemId(IList<Sp_transferRecord> list)
        {
            // Joins Targetitemid values in list order with commas and no trailing comma: targets 3
            // and 8 give "3,8". A null or empty list gives an empty string, which callers treat as
            // no items.
            string strItemId = string.Empty;
            if (list != null && list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // An empty string marks the first element, which is written without a leading
                    // comma.
                    if (string.IsNullOrEmpty(strItemId))
                    {
                        strItemId = Convert.ToString(list[i].Targetitemid);
                    }
                    else
                    {
                        strItemId = strItemId + "," + list[i].Targetitemid.ToString();
                    }
                }
            }
            return strItemId;
        }
        #endregion
    }
}
