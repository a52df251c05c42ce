/*
 * Builds the rows of the sort-mapping screen and saves the user's choices. GetViewEntityList reads
 * the source sort ids and both system ids from ISetSortDao. For each source sort it asks
 * ToolServer.ProductData for candidate target sorts and a suggested one. When the target system id
 * is 8, both the candidates and the suggestion are narrowed to sorts present in the shop's
 * Qq_precedence records, which are cached in _dicQQPrecedence. Save writes the pairs through the
 * DAO and then uploads them on a background thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransSort.IDao;
using Renrafen.Tool.ComModule.TransSort.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Linq;
using System.Data;

namespace Renrafen.Tool.ComModule.TransSort.Service
{
    class SetSortService : CommonBaseService, IService.ISetSortService
    {
        /// <summary>
        /// Keyed by Syssortid and filled by GetViewEntityList; a later record with the same
        /// Syssortid replaces an earlier one.
        /// </summary>
        private Dictionary<int, Qq_precedence> _dicQQPrecedence = new Dictionary<int, Qq_precedence>();
        private ISetSortDao _setSortDao;
        private ITransSortDao _transSortDao;
        public SetSortService(ISetSortDao setSortDao, ITransSortDao transSortDao)
        {
            this._setSortDao = setSortDao;
            base.RegisterDao(this._setSortDao);
            this._transSortDao = transSortDao;
            base.RegisterDao(this._transSortDao);
        }

        #region [ISetSortService 成员]

        /// <summary>
        /// Returns null, with targetSysId left at 0, when there are no source sort ids. Otherwise
        /// it returns one row per source sort id, in the order the DAO gives them.
        /// </summary>
        public IList<ViewEntity.SetSortViewEntity> GetViewEntityList(out int targetSysId)
        {
            targetSysId = 0;
            
            IList<int> sortIdList = this._setSortDao.GetSortIdList();
            if (sortIdList == null || sortIdList.Count <= 0)
            {
                return null;
            }

            int sysId = 0;
            this._setSortDao.GetSysId(out sysId, out targetSysId);

            if (targetSysId == 8)
            {
                int shopId = this.GetShopId();

                IList<Qq_precedence> list = new List<Qq_precedence>();
                list = this._transSortDao.GetQQPrecedenceList(shopId);

                
                foreach (Qq_precedence record in list)
                {
                    // Records with a Syssortid of 0 or less are skipped, so they can never match a
                    // target sort.
                    if (record.Syssortid > 0)
                    {
                        this._dicQQPrecedence[record.Syssortid] = record;
                    }
                }

            }

            string sysName = this.GetSysName(sysId);

            string targetSysName = this.GetSysName(targetSysId);
           
            IList<SetSortViewEntity> viewEntityList = new List<SetSortViewEntity>();
            SetSortViewEntity viewEntity = null;
            Sys_sysSort sysSort = null;
            int targetSortId = 0;
            IList<Sys_sysSort> targetSysSortList = null;

           

            // targetSortId is declared outside the loop, so each conversion call receives the
            // previous sort's value as its ref input.
            foreach (int sortId in sortIdList)
            {
                viewEntity = new SetSortViewEntity();

               
                sysSort = ToolServer.ProductData.GetSortById(sortId);
                viewEntity.SortId1 = sortId;
                viewEntity.SysName1 = sysName;
                if (sysSort != null)
                {
                    viewEntity.SortPath1 = sysSort.Path;
                    viewEntity.SortName1 = sysSort.Name;
                }

                if (targetSysId == 8)
                {
                    IList<Sys_sysSort> tempList = new List<Sys_sysSort>();

                    // Example: candidates with ids 10, 20 and 30 and a suggested 10, with only 20
                    // and 30 in the cache, leave the list as [20, 30], and the suggestion is reset
                    // to 0 below.
                    targetSysSortList = ToolServer.ProductData.TryConvertSortToOtherSys(sortId, targetSysId, ref targetSortId);

                    foreach (Sys_sysSort tempSort in targetSysSortList)
                    {
                        if (tempSort.Id > 0 && this._dicQQPrecedence.ContainsKey(tempSort.Id))
                        {
                            tempList.Add(tempSort);
                        }
                    }

                    targetSysSortList = tempList;

                    // A suggested sort that is not in the shop's precedence cache is dropped to 0.
                    if (!this._dicQQPrecedence.ContainsKey(targetSortId))
                    {
                        targetSortId = 0;
                    }

                   
                }
                else
                { 

                    targetSysSortList = ToolServer.ProductData.TryConvertSortToOtherSys(sortId, targetSysId, ref targetSortId);
                }


                viewEntity .DtSysSort=this.GetDtSort(targetSysSortList);
                sysSort = ToolServer.ProductData.GetSortById(targetSortId);
                viewEntity.SortId2 = targetSortId;
                viewEntity.SysName2 = targetSysName;
                // SortPath2 stays null when the target sort cannot be found; only the path is set
                // on the target side, not a name.
                if (sysSort != null)
                {
                    viewEntity .SortPath2= sysSort.Path;
                }


                viewEntityList.Add(viewEntity);
            }

            return viewEntityList;

        }

        /// <summary>
        /// Does nothing for a null or empty map. Otherwise it stores the pairs through the DAO
        /// before starting the upload, so the local save does not wait for the upload and is kept
        /// even if the upload throws.
        /// </summary>
        public void Save(Dictionary<int, int> dicSortId1AndSortId2)
        {
            if (dicSortId1AndSortId2 == null || dicSortId1AndSortId2.Count <= 0)
            {
                return;
            }

            //保存转化记录
            this._setSortDao.UpdateTransferRecord(dicSortId1AndSortId2);

            try
            {
                // The map is handed to the thread as its start argument; IsBackground lets the
                // process exit without waiting for the thread.
                Thread uploadThread = new Thread(new ParameterizedThreadStart(this.BeginUploadUseOtherThread));
                uploadThread.IsBackground = true;
                uploadThread.Start(dicSortId1AndSortId2);

            }
            catch
            {

            }
        }

        /// <summary>
        /// Runs on the upload thread and makes one UploadUserSortRel call per source-to-target
        /// pair. Because the loop sits inside the try, the first exception is logged and ends the
        /// remaining uploads.
        /// </summary>
        private void BeginUploadUseOtherThread(object parm)
        {
            try
            {
                Dictionary<int, int> dicSortId1AndSortId2 = parm as Dictionary<int, int>;

                // The as-cast gives null for any argument that is not a Dictionary<int, int>.
                if (dicSortId1AndSortId2 == null)
                {
                    return;
                }

                //上传
                foreach (KeyValuePair<int, int> kvp in dicSortId1AndSortId2)
                {
                    ToolBox.Tool.ToolServer.RenrafenData.UploadUserSortRel(kvp.Key, kvp.Value);
                }

            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog("上传类目对应关系出错", ex);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }       
        }

        #endregion

        #region [ 私有方法 ]

        /// <summary>
        /// Returns an empty string when SysData has no system for the id.
        /// </summary>
        private string GetSysName(int sysId)
        {
            Sys_sysInfo sysInfo = ToolServer.SysData.GetSysInfoById(sysId);

            if (sysInfo == null)
            {
                return string.Empty;
            }

            return sysInfo.Name;

        }

        /// <summary>
        /// Turns the candidate sorts into a two-column table, Name and Id. Both columns are typed
        /// as string because they are added without a type. Null or empty input gives null instead
        /// of an empty table. Example: two sorts give two rows.
        /// </summary>
        private DataTable GetDtSort(IList<Sys_sysSort> sysSortList)
        {
            if (sysSortList == null || sysSortList.Count <= 0)
            {
                return null;
            }

            DataTable dtSysSort = new DataTable();
            dtSysSort.Columns.Add(new DataColumn("Name"));
            dtSysSort.Columns.Add(new DataColumn("Id"));
            DataRow dr = null;
            foreach (Sys_sysSort sysSort in sysSortList)
            {
                dr = dtSysSort.NewRow();
                dr["Name"] = sysSort.Name;
                dr["Id"]=sysSort.Id;
                dtSysSort.Rows.Add(dr);
            }

            return dtSysSort;
        }

        /// <summary>
        /// Returns the DAO's parameterless GetSysId value, which GetViewEntityList uses as the shop
        /// id.
        /// </summary>
        public int GetShopId()
        {
            return this._setSortDao.GetSysId();
        }


        #endregion
    }
}
