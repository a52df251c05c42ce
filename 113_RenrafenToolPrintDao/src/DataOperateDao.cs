/*
 * Reads and writes waybill orders (Dy_order), waybill templates (Dy_Template) and their parameter
 * items (Dy_dataItem) through the Session from BaseDao, which is rebuilt on every access. Most
 * methods are single calls. The multi-step ones run inside BeginTransaction/Commit on one local
 * session: replacing a template's items, batch saving orders, merging orders that share an order
 * code, and resetting AddState. Error handling varies: some methods log and swallow exceptions,
 * SaveChange rethrows, and SumOrder reports failure through its out string. The search and id-list
 * queries build their WHERE text by concatenation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.DataUtil;
using Renrafen.Tool.Print.DbEntity;
using Renrafen.Tool.Print.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.Print.Dao
{
    public partial class DataOperateDao : BaseDao, IDataOperateDao, IDaoBase
    {
        /// <summary>
        /// 获取运单信息
        /// </summary>
        public Dy_order GetDyorder(int Id)
        {
            return Session.GetFristEntityByWhere<Dy_order>("id={0} ", Id);
        }

        /// <summary>
        /// 获取运单信息集合
        /// </summary>
        public IList<Dy_order> GetDyorderList(int state)
        {
            // Results are filtered by the given state and sorted by ascending id.
            return Session.GetEntityListByWhere<Dy_order>("state={0} order by id", state);
        }

        /// <summary>
        /// 获取运单信息集合【获取所有数据】
        /// </summary>
        public IList<Dy_order> GetDyOrderList()
        {
            IList<Dy_order> list = null;
            Session session = this.Session;
            if (session != null)
            {
                list = session.GetEntityListByWhere<Dy_order>();
            }
            return list;
        }

        /// <summary>
        /// 往数据库插入一个熟运单列表
        /// </summary>
        public void InsertDyorderList(IList<Dy_order> DyorderList)
        {
            Session.InsertList<Dy_order>(DyorderList);
        }

        /// <summary>
        /// 根据Id删除数据
        /// </summary>
        public void DeleteItems(int itemid)
        {
            Session session = this.Session;
            try
            {
                // Exceptions are logged and swallowed, so the caller gets no signal that the
                // delete failed.
                session.DeleteByWhere<Dy_order>("Id={0}", itemid);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 从数据库插入一条运单模板
        /// </summary>
        public int InsertTemplate(Dy_Template template)
        {
            Session session = this.Session;
            int id = 0;
            if (session != null)
            {
                // Returns the Id property of the entity that Insert hands back.
                id = session.Insert<Dy_Template>(template).Id;
            }
            return id;
        }

        /// <summary>
        /// 根据Id获取运单模板
        /// </summary>
        public Dy_Template GetTemplate(int id)
        {
            Session session = this.Session;
            Dy_Template template = null;
            if (session != null)
            {
                template = session.GetFristEntityByWhere<Dy_Template>("id={0}", id);
            }
            return template;
        }

        /// <summary>
        /// 根据模板id删除模板
        /// </summary>
        public void DeleteTempToTeId(int tempId)
        {
            Session session = this.Session;
            try
            {
                // The delete runs in its own transaction; an exception is logged with its message
                // only and is not rethrown.
                session.BeginTransaction();
                session.DeleteByWhere<Dy_Template>("id={0}", tempId);
                session.Commit();
            }
            catch(Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("删除模板出错！" + ex.Message);
            }
        }
       

        /// <summary>
        /// 往数据库插入一条运单信息
        /// </summary>
        public void InsertDyorder(Dy_order Dyorder)
        {
            this.Session.Insert<Dy_order>(Dyorder);
        }

        /// <summary>
        /// 修改运单模板
        /// </summary>
        public void UpdateTemplate(Dy_Template template)
        {
            Session session = this.Session;
            if (session != null)
            {
                session.UpdateByKey<Dy_Template>(template);
            }
        }

        /// <summary>
        /// 获取运单模板列表
        /// </summary>
        public IList<Dy_Template> GetTemplateList()
        {
            IList<Dy_Template> list = null;
            Session session = this.Session;
            if (session != null)
            {
                list = session.GetEntityListByWhere<Dy_Template>();
            }
            return list;
        }

        /// <summary>
        /// 根据关键字、状态和时间查找运单信息
        /// </summary>
        public IList<Dy_order> SelectDyorderList(string searchWord, int state, string time)
        {
            Session session = this.Session;
            // Single quotes are doubled so a term such as O'Brien stays inside the '%...%' LIKE
            // literals; null becomes empty, and the LIKE checks then match any non-null value.
            searchWord = (searchWord ?? string.Empty).Replace("'", "''");
            string arg_stateStr = string.Empty;
            // State 0 or 1 filters on that value; any other number selects both, e.g. state 2
            // gives "state in(0,1)".
            if (state == 0)
            {
                arg_stateStr = "state=0";
            }
            else if (state == 1)
            {
                arg_stateStr = "state=1";
            }
            else
            {
                arg_stateStr = "state in(0,1)";
            }
            // The label becomes a SQL Server DateDiff on modifyTime in whole days: the first keeps
            // rows changed today (difference 0), the rest allow up to 3, 7, 30 and 90 days.
            if (time == "1天")
            {
                time = "DateDiff(dd,modifyTime,getdate())=0";
            }
            else if (time == "3天")
            {
                time = "DateDiff(dd,modifyTime,getdate())<=3";
            }
            else if (time == "最近一周")
            {
                time = "DateDiff(dd,modifyTime,getdate())<=7";
            }
            else if (time == "1个月")
            {
                time = "DateDiff(dd,modifyTime,getdate())<=30";
            }
            else if (time == "最近3个月")
            {
                time = "DateDiff(dd,modifyTime,getdate())<=90";
            }
            else
            {
                // Any other label, including null, becomes 1=1, so no date filter applies.
                time = "1=1";
            }
            // Example: state 0, the 3-day label and word ab give "state=0 and
            // DateDiff(dd,modifyTime,getdate())<=3 and ( senderCompanyName like '%ab%' or ... )
            // order by id", matching in any of six columns.
            return session.GetEntityListByWhere<Dy_order>(arg_stateStr + " and " + time + " and  ( senderCompanyName like '%" + searchWord +
                                                                "%' or waybillId like '%" + searchWord + "%' or receiverAddress like '%" + searchWord + "%'" +
                                                                "  or receiverName like '%" + searchWord + "%'" +
                                                                "  or receiverTel like '%" + searchWord + "%'" +
                                                                "   or orderCode like '%" + searchWord + "%' ) order by id");
           
        }

        /// <summary>
        /// 插入运单模板参数集合
        /// </summary>
        public void InsertDataItemList(IList<Dy_dataItem> dataItemList)
        {
            Session session = this.Session;
            if (session != null)
            {
                session.InsertList<Dy_dataItem>(dataItemList);
            }
        }

        /// <summary>
        /// 编辑运单模板参数集合【实际先删后增】
        /// </summary>
        public void UpdateDataItemList(int templateId, IList<Dy_dataItem> dataItemList)
        {
            Session session = this.Session;
            try
            {
                if (session != null)
                {
                    session.BeginTransaction();
                    // The template's old items are deleted before the new list is inserted, both
                    // in one transaction, so a failure rolls back both.
                    session.DeleteByWhere<Dy_dataItem>("templateId={0}", templateId);
                    session.InsertList<Dy_dataItem>(dataItemList);
                    session.Commit();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                session.Rollback();
            }
        }

        /// <summary>
        /// 根据运单模板主键id获取 集合
        /// </summary>
        public IList<Dy_dataItem> GetDataItemListByTemplateId(int templateId)
        {
            Session session = this.Session;
            if (session != null)
            {
                return session.GetEntityListByWhere<Dy_dataItem>("templateId={0}", templateId);
            }
            return null;
        }

        /// <summary>
        /// 修改运单数据
        /// </summary>
        public void UpdateOrder(Dy_order dyOrder)
        {
            Session session = this.Session;
            if (session != null)
            {
                session.UpdateByKey<Dy_order>(dyOrder);
            }
        }

        /// <summary>
        /// 根据Id集合获取运单信息
        /// </summary>
        public IList<Dy_order> GetDyOrderList(IList<int> idList)
        {
            IList<Dy_order> list = new List<Dy_order>();
            try
            {
                Session session = this.Session;
                string idStr = string.Empty;
                // Ids are joined with commas and queried once, at the last index. For example, [3,
                // 7, 9] builds "id in (3,7,9)". An empty list runs no query and returns the empty
                // list created above.
                for (int i = 0; i < idList.Count; i++)
                {
                    if (string.IsNullOrEmpty(idStr))
                        idStr = idList[i].ToString();
                    else
                        idStr += "," + idList[i];
                    if ((i == idList.Count - 1))
                    {
                        //获取对象
                        list = session.GetEntityListByWhere<Dy_order>("id in (" + idStr + ")");
                        idStr = string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the error is logged and whatever list was assigned before is
                // returned, normally the empty one.
                Log.WriteLog("获取运单信息出错！" + ex);
            }
            return list;
        }

        /// <summary>
        /// 批量修改运单信息
        /// </summary>
        public void SaveChange(IList<Dy_order> dyOrderList)
        {
            // Null or empty input returns before any session is created.
            if ((dyOrderList == null) || (dyOrderList.Count <= 0))
                return;

            Session session = this.Session;
            try
            {
                session.BeginTransaction();
                // All updates share one transaction, so either every order is saved or, after
                // Rollback, none is.
                foreach (var dyOrder in dyOrderList)
                {
                    session.UpdateByKey(dyOrder);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                Log.WriteLog("批量修改订单信息出错！" + ex);
                session.Rollback();
                // Here the exception is rethrown after rollback, so the caller sees the failure.
                throw ex;
            }
        }
        /// <summary>
        /// 汇总订单数据
        /// </summary>
        /// <param name="errStr">错误信息</param>
        public void SumOrder(out String errStr)
        {
            // errStr stays empty on success, and callers detect failure by checking it.
            errStr = string.Empty;
            Session session = this.Session;
            try
            {
                session.BeginTransaction();
                // Only state-0 orders are merged, read in ascending id, so the lowest id in each
                // group becomes the kept row.
                IList<Dy_order> list = session.GetEntityListByWhere<Dy_order>("state={0} order by id", 0);
                // listId holds the list indexes of rows already merged into an earlier row; these
                // are skipped as merge targets and deleted at the end.
                List<int> listId = new List<int>();
                bool isCon = false;
                bool isSave = false;
                for (int i = 0; i < list.Count; i++)   //外循环是循环的次数
                {
                    // isCon ends true only when i appears in listId: a match breaks out, and every
                    // non-match resets it to false.
                    foreach (var v in listId)
                    {
                        if (i == v)
                        {
                            isCon = true;
                            break;
                        }
                        else isCon = false;
                    }
                    if (!isCon)
                    {
                        for (int j = i + 1; j < list.Count; j++)  //内循环是 外循环一次比较的次数
                        {
                            // A later row j joins row i when both Ordercodes are equal and not
                            // blank after trimming. If both are null they compare equal, Trim
                            // throws, and the catch below handles it.
                            if ((list[i].Ordercode == list[j].Ordercode) && (!string.IsNullOrEmpty(list[i].Ordercode.Trim())))
                            {
                                list[i].Id = list[i].Id;
                                // Abbreviation, Productname and Sellpro gain j's value after a
                                // full-width comma when that value is non-empty; the
                                // self-assignments around them leave fields unchanged.
                                list[i].Abbreviation += list[j].Abbreviation == string.Empty ? "" : "，" + list[j].Abbreviation;
                                list[i].Codcode = list[i].Codcode;
                                // Example: rows with count 1 and price 10, then count 2 and price
                                // 5 under one code, leave the first row with count 3 and price 15.
                                list[i].Collectmoney += list[j].Collectmoney;
                                list[i].Expresstemplateid = 0;
                                list[i].Modifytime = list[i].Modifytime;
                                list[i].Ordercode = list[i].Ordercode;
                                list[i].Orderprice += list[j].Orderprice;
                                list[i].Productcount += list[j].Productcount;
                                list[i].Productname += list[j].Productname == string.Empty ? "" : "，" + list[j].Productname;
                                list[i].Receiveraddress = list[i].Receiveraddress;
                                list[i].Receiverarea = list[i].Receiverarea;
                                list[i].Receivername = list[i].Receivername;
                                list[i].Receiverpostcode = list[i].Receiverpostcode;
                                list[i].Receivertel = list[i].Receivertel;
                                list[i].Sellpro += list[j].Sellpro == string.Empty ? "" : "，" + list[j].Sellpro;
                                list[i].Senderaddress = list[i].Senderaddress;
                                list[i].Sendercompanyname = list[i].Sendercompanyname;
                                list[i].Sendername = list[i].Sendername;
                                list[i].Senderpostcode = list[i].Senderpostcode;
                                list[i].Sendertel = list[i].Sendertel;
                                list[i].State = 0;
                                list[i].Userdefine = list[i].Userdefine;
                                list[i].Waybillid = list[i].Waybillid;
                                // Each j is added once, since every later row with this code is
                                // claimed while the group's first row is handled.
                                listId.Add(j);
                                isSave = true;
                            }
                        }
                        if (isSave)
                        {
                            // Only rows that absorbed at least one other are written back; isSave
                            // is then reset for the next i.
                            session.UpdateByKey<Dy_order>(list[i]);
                            isSave = false;
                        }
                    }
                }
                foreach (int v in listId)   //删除汇总剩下的数据
                {
                    // Merged-away rows are deleted using the entities loaded at the start, and
                    // these deletes commit together with the updates.
                    session.DeleteByKey<Dy_order>(list[v]);
                }

                session.Commit();
            }
            catch (Exception ex)
            {
                Log.WriteLog("批量修改订单信息出错！" + ex);
                session.Rollback();
                // Errors are logged and rolled back, and reach the caller only through errStr.
                errStr = "汇总订单数据出错";
            }
        }

        /// <summary>
        /// 批量修改运单的AddState
        /// </summary>
        public void UpdateAddState(bool state)
        {
            Session session = this.Session;
            try
            {
                session.BeginTransaction();
                // The format yields e.g. "Update dy_order set AddState='True'" for true; there is
                // no WHERE clause, so every order row changes.
                string strSql = string.Format("Update dy_order set AddState='{0}", state + "'");
                session.ExecuteNonQuery(strSql);
                session.Commit();
            }
            catch (Exception ex)
            {
                Log.WriteLog("修改是否立即打印时出错！" + ex.Message);
                session.Rollback();
            }
        }
    }
}
