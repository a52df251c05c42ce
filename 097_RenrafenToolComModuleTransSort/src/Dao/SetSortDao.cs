/*
 * Reads and updates the logged-in user's transfer records (Sp_transferRecord) for the category
 * mapping dialog. GetSortIdList collects source sort ids that still lack a target,
 * GetAllTranferRecord lists every record of the user ordered by source sort id, and
 * UpdateTransferRecord writes chosen targets back. The two GetSysId overloads read platform or
 * shop ids from the user's first record. Every method opens its Session through CommonBaseDao, so
 * ToolCode must be set before any call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.TransSort.Dao
{
    /// <summary>
    /// 类目设置的Dao
    /// </summary>
    class SetSortDao : CommonBaseDao, IDao.ISetSortDao
    {
        #region ISetSortDao 成员

        public IList<int> GetSortIdList()
        {
            // The group by gives one row per source sort id among records whose target is null or
            // 0, and only sourceSortId is loaded.
            IList<Sp_transferRecord> entityList = this.Session.GetEntityListByWhere<Sp_transferRecord>("renrafenUserName={0} and (targetSortId is null or targetSortId=0) group by sourceSortId", new object[] { CurrentLoginUser.UserName }, new string[] { "sourceSortId" });
            if (entityList == null || entityList.Count <= 0)
            {
                // Callers get null, not an empty list, when no record is still unmapped.
                return null;
            }
            else
            {
                IList<int> sortIdList = new List<int>();
                foreach (Sp_transferRecord entity in entityList)
                {
                    sortIdList.Add(entity.Sourcesortid);
                }
                return sortIdList;
            }
        }

        public void GetSysId(out int sysId1, out int sysId2)
        {
            sysId1 = 0;
            sysId2 = 0;
            // Only sourceSortId and targetSysId are loaded from the user's first record; both
            // outputs stay 0 when the user has none.
            Sp_transferRecord entity = this.Session.GetFristEntityByWhere<Sp_transferRecord>("renrafenUserName={0}", new object[] { CurrentLoginUser.UserName }, new string[] { "sourceSortId", "targetSysId" });
            if (entity == null)
            {
                return;
            }

            // The source platform comes from the sort lookup; if that sort is unknown, sysId1
            // stays 0 while sysId2 is still set.
            Sys_sysSort sysSort1 = ToolServer.ProductData.GetSortById(entity.Sourcesortid);
            if (sysSort1 != null)
            {
                sysId1 = sysSort1.Sysid;
            }
            sysId2 = entity.Targetsysid;
        }

        
        public void UpdateTransferRecord(Dictionary<int,int> dicSortId1AndSortId2)
        {
            if (dicSortId1AndSortId2 == null || dicSortId1AndSortId2.Count <= 0)
            {
                return;
            }
            // The Session is read once so every update in the loop goes through the same instance.
            Session session = this.Session;

            //查出当前列表中的数据
            IList<Sp_transferRecord> entityList = session.GetEntityListByWhere<Sp_transferRecord>("renrafenUserName={0}", CurrentLoginUser.UserName);
            if (entityList == null || entityList.Count <= 0)
            {
                return;
            }

            int _sortId=0;
            Sys_sysSort toSSort = null;
            //保存类目的设置信息
            foreach (Sp_transferRecord entity in entityList)
            {
                // Only records whose source sort is a key of the map and whose target is 0 or
                // below are changed, so records that already have a target keep it.
                if (dicSortId1AndSortId2.ContainsKey(entity.Sourcesortid) && entity.Targetsortid<=0)
                {
                    _sortId = dicSortId1AndSortId2[entity.Sourcesortid];
                    toSSort = ToolServer.ProductData.GetSortById(_sortId);
                    if (toSSort == null)
                    {
                        // A target sort id that ProductData cannot resolve is skipped, and that
                        // record stays unmapped.
                        continue;
                    }
                    entity.Targetsortid = _sortId;
                    entity.Targetsortname = toSSort.Name;
                    entity.Modifytime = DateTime.Now;

                    // Each matching record is written back by its key in a separate call.
                    session.UpdateByKey(entity);
                }
            }
        }

        public IList<Sp_transferRecord> GetAllTranferRecord()
        {
            return this.Session.GetEntityListByWhere<Sp_transferRecord>("renrafenUserName={0} order by sourcesortid asc", CurrentLoginUser.UserName);
        }

        public int GetSysId()
        {
            Sp_transferRecord entity = this.Session.GetFristEntityByWhere<Sp_transferRecord>("renrafenUserName={0}", CurrentLoginUser.UserName);
            if (entity == null)
            {
                return 0;
            }
            // Returns the Targetshopid of the user's first record, or 0 when the user has no
            // record.
            return entity.Targetshopid;
        }
        #endregion
    }
}
