/*
 * Refreshes locally stored base data on a background thread: StartUpdate launches UpdateBaseData,
 * which walks the requested data types and sends each through UpdateToolBaseData to a per-type
 * updater. Updaters fetch changes made since the last update time stored for a table, write them
 * through the IToolBaseDataDao, then store the new time. Progress lives in four shared counters,
 * types done out of total and 0 to 100 within the current type, and is raised as events marshalled
 * through ToolServer.InvokeLabel. The _inExc flag links it all: set when a run starts, polled
 * between types for Stop, and cleared when the single finish event is raised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IService;
using System.Threading;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;
using System.Windows.Forms;
using System.Xml;
using Renrafen.ApiClient.NetShop;
using Renrafen.ToolBox.Business.Service;
using Renrafen.ApiClient.Request.SortMapping;
using System.Reflection;
using Renrafen.ApiClient;
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ApiClient.Request.Amazon;
using Renrafen.ToolBox.Common;

using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Service
{
    partial class ToolBaseDataService : BaseServiceForDataUpdate, IToolBaseDataService
    {
        #region 变量
        /// <summary>
        /// Reads and writes all local base-data tables and their stored last update times.
        /// </summary>
        IToolBaseDataDao _sysBaseDataDao = null;
        /// <summary>
        /// True while a run is active; cleared by Stop or by the first finish event, and that
        /// finish event fires only while it is still true.
        /// </summary>
        private bool _inExc = false;
        /// <summary>
        /// Number of data types in the current run and how many have finished; used for the overall
        /// progress and the text from GetCurProgressInfo.
        /// </summary>
        private int _mainMaxValue = 0;
        private int _mainCurValue = 0;

        /// <summary>
        /// Progress within the current data type; the maximum is reset to 100 per type and updaters
        /// split that range among their tables.
        /// </summary>
        private int _curTaskMaxValue = 0;
        private int _curTaskValue = 0;

        #endregion

        #region 构造函数
        public ToolBaseDataService(IToolBaseDataDao toolBaseDataDao)
        {
            this._sysBaseDataDao = toolBaseDataDao;
        }
        #endregion

        #region 公开函数

        /// <summary>
        /// Runs on a background thread so it does not keep the process alive; the list is handed
        /// over as the thread's object argument.
        /// </summary>
        public void StartUpdate(IList<ToolBaseDataTypeEnum> listBaseDataType)
        {
            Thread t = new Thread(this.UpdateBaseData);
            t.IsBackground = true;
            t.Start(listBaseDataType);
        }

        public bool InExc
        {
            get { return this._inExc; }
        }

        /// <summary>
        /// Only clears the flag: the loop checks it between data types, so the current type still
        /// completes, and because _inExc is already false no finish event is raised afterwards.
        /// </summary>
        public void Stop()
        {
            this._inExc = false;
        }

        // 基础数据类型集合进度变更
        public event ToolBaseDataProgressChangedEventHanlder ToolBaseDataProgressChanged;
        // 基础数据类型集合处理完毕
        public event ToolBaseDataProgressFinishEventHanlder ToolBaseDataProgressFinish;
        #endregion

        #region 私有函数
        /// <summary>
        /// 更新基础数据
        /// </summary>
        /// <param name="objBaseDataType">IList<ToolBaseDataTypeEnum></param>
        private void UpdateBaseData(object objBaseDataType)
        {
            try
            {
                this._inExc = true;
                Thread.Sleep(200);

                IList<ToolBaseDataTypeEnum> listBaseDataType = null;
                // A null argument or one that is not an IList of ToolBaseDataTypeEnum becomes an
                // empty list, so the loop is skipped and the run finishes with success.
                if (objBaseDataType != null)
                {
                    listBaseDataType = objBaseDataType as IList<ToolBaseDataTypeEnum>;
                }
                if (listBaseDataType == null)
                {
                    listBaseDataType = new List<ToolBaseDataTypeEnum>();
                }

                this._mainMaxValue = listBaseDataType.Count;
                this._mainCurValue = 0;
                foreach (ToolBaseDataTypeEnum typeEnum in listBaseDataType)
                {
                    // Cancellation point for Stop; it is checked only before each data type
                    // starts.
                    if (!this._inExc)
                    {
                        break;
                    }

                    // Each type starts at 0 of 100 and the event is fired before the update, so
                    // the UI shows the type about to run.
                    this._curTaskMaxValue = 100;
                    this._curTaskValue = 0;
                    this.FireToolBaseDataProgressChangedThreadSafe();
                    this.UpdateToolBaseData(typeEnum);
                    this._mainCurValue++;
                }

                // Fires even if some types failed, because UpdateToolBaseData logs its own
                // exceptions and never lets them reach this loop.
                this.FireToolBaseDataProgressFinishThreadSafe(true, null);
            }
            catch (Exception e)
            {
                // Reached only for errors outside the per-type updates, such as in event handlers;
                // the run is then reported as failed.
                this.FireToolBaseDataProgressFinishThreadSafe(false, "基础数据更新出现异常");
                Renrafen.CommonUtil.Log.WriteLog(e);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 更新基础数据
        /// </summary>
        /// <param name="typeEnum">ToolBaseDataTypeEnum</param>
        private void UpdateToolBaseData(ToolBaseDataTypeEnum typeEnum)
        {
            try
            {
                // Every exception raised inside the switch, including the one thrown by the
                // default branch, is caught and logged below, so one failing type does not stop
                // the remaining ones.
                switch (typeEnum)
                {
                    // All has no handler of its own and does nothing here.
                    case ToolBaseDataTypeEnum.All:
                        break;
                    case ToolBaseDataTypeEnum.PrdSort:
                        this.UpdatePrdSort();
                        break;
                    case ToolBaseDataTypeEnum.ShipInfo:
                        this.UpdateShipInfo();
                        break;
                    case ToolBaseDataTypeEnum.Amazon:
                        this.UpdateAmazonBrowseNode();
                        break;
                    case ToolBaseDataTypeEnum.ShopList:
                        // The user's shops, synced as at sign-in (as BaseDataUpdater does).
                        new ToolSync.ToolDataSyncWorker(ObjectGetter.GetDao<App.Sync.Data.ISyncDao>()).UpdateUserShops();
                        break;
                    default:
                        throw new Exception("未实现" + typeEnum + "数据的更新");
                }

            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog("更新基础数据" + typeEnum.ToString() + "时出现异常", e);
            }
        }

        /// <summary>
        /// Amazon browse nodes take the whole 0 to 100 range of the current type.
        /// </summary>
        private void UpdateAmazonBrowseNode()
        {
            //更新亚马逊分类数据
            this.UpdateData<AmazonBrowseNodeGetUpdateRequest, Renrafen.ApiClient.Response.Amazon.GetAmazonBrowseNodeListResponse, Renrafen.ApiClient.Response.Amazon.AmazonBrowseNodeDTO, Renrafen.ToolBox.DbEntity.Amazon_browseNode>("amazon_browseNode", 0, this._curTaskMaxValue);
        }

        private void UpdateShipInfo()
        {
            // With a maximum of 100 each of the five tables gets 20: offsets 0, 20, 40, 60 and 80,
            // each passed with a width of 20.
            int itemAllowValue = this._curTaskMaxValue / 5;
            // 更新系统物流公司数据
            this.UpdateData<SysShipCompanyGetUpdateRequest, Renrafen.ApiClient.Response.Ship.GetSysSysShipCompanyListResponse, Renrafen.ApiClient.Response.Ship.SysSysShipCompanyDTO, Renrafen.ToolBox.DbEntity.Sys_sysShipCompany>("sys_sysShipCompany", 0, itemAllowValue);

            // 更新物流公司数据
            this.UpdateData<ShipCompanyGetUpdateRequest, Renrafen.ApiClient.Response.Ship.GetSysShipCompanyListResponse, Renrafen.ApiClient.Response.Ship.SysShipCompanyDTO, Renrafen.ToolBox.DbEntity.Sys_shipCompany>("sys_shipCompany", itemAllowValue, itemAllowValue);

            // 更新物流公司关系数据
            this.UpdateData<ShipCompanyRelGetUpdateRequest, Renrafen.ApiClient.Response.Ship.GetSysShipCompanyRelListResponse, Renrafen.ApiClient.Response.Ship.SysShipCompanyRelDTO, Renrafen.ToolBox.DbEntity.Sys_shipCompanyRel>("sys_shipCompanyRel", itemAllowValue * 2, itemAllowValue);

            // 更新物流模版数据;
            this.UpdateData<ShipTemplateGetUpdateRequest, Renrafen.ApiClient.Response.Ship.GetSysShipTemplateListResponse, Renrafen.ApiClient.Response.Ship.SysShipTemplateDTO, Renrafen.ToolBox.DbEntity.Sys_shipTemplate>("sys_shipTemplate", itemAllowValue * 3, itemAllowValue);

            // 更新物流模版标签数据
            this.UpdateData<ShipTemplateLableGetUpdateRequest, Renrafen.ApiClient.Response.Ship.GetSysShipTemplateLableListResponse, Renrafen.ApiClient.Response.Ship.SysShipTemplateLableDTO, Renrafen.ToolBox.DbEntity.Sys_shipTemplateLable>("sys_shipTemplateLable", itemAllowValue * 4, itemAllowValue);
        }

        /// <summary>
        /// 更新商品分类
        /// </summary>
        private void UpdatePrdSort()
        {
            // 100 / 3 gives 33, so only the user mapping reports progress, from 66 to 99; the two
            // property-service tables fire no progress events.
            int itemAllowValue = this._curTaskMaxValue / 3;

            // 系统分类
            this.UpdateDataFromPropertyService("sys_sysSort");

            // 商品分类映射
            this.UpdateDataFromPropertyService("sys_prdSortRel");

            // 用户商品分类映射
            this.UpdateUserSortRelData(itemAllowValue * 2, itemAllowValue);
        }

        /// <summary>
        /// 从Property服务更新数据
        /// </summary>
        /// <param name="tableName">表名</param>
        private void UpdateDataFromPropertyService(string tableName)
        {
            // Any failure is logged and the stored update time is left as it was, so the next run
            // asks again from the same time.
            try
            {

                DateTime lastUpdateTime = this._sysBaseDataDao.GetLastUpdateTime(tableName);
                string rs = NetShopService.UpdateBaseData(CurrentLoginUser.Sequence,
                    lastUpdateTime, tableName);
                // Throws when the server answered with an error text, so nothing is parsed or
                // saved for that reply.
                OpeResult(rs);
                DateTime dtNewUpdateTime = OperateDownloadData(rs);
                // OperateDownloadData returns MinValue for an empty root; keeping the old time
                // stops the stored time from being reset.
                if (dtNewUpdateTime == DateTime.MinValue)
                    dtNewUpdateTime = lastUpdateTime;
                this._sysBaseDataDao.UpdateLastUpdateTime(tableName, dtNewUpdateTime);
            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog("更新" + tableName + "失败", e);
            }
        }
        /// <summary>
        /// 处理下载数据
        /// </summary>
        /// <param name="rs"></param>
        /// <returns></returns>
        private DateTime OperateDownloadData(string rs)
        {
            // The reply is XML whose root holds data children and an updateTime node; rows from
            // all data nodes are collected first and saved in one pass.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(rs);
            XmlNode node = null;
            XmlGetter getter = new XmlGetter(xmlDoc);
            XmlNode[] nListUpdate = getter.GetSelectedNodeChildren("root");
            // An empty root returns DateTime.MinValue, so the caller keeps its last update time.
            if (nListUpdate == null || nListUpdate.Length <= 0)
                return DateTime.MinValue;

            string strTableName = null, strFieldName = null;
            string[] strField = null;
            IList<BaseEntity> listEntity = new List<BaseEntity>();
            for (int i = 0; i < nListUpdate.Length; i++)
            {
                node = nListUpdate[i];
                // Only children named data, in any letter case, carry rows; every other child is
                // skipped.
                if (node.Name.ToLower() != "data")
                {
                    continue;
                }
                strTableName = node.Attributes["tableName"].Value;
                strFieldName = node.Attributes["fieldName"].Value;
                // fieldName lists the column names separated by '|', for example "id|name|del"
                // gives the three fields id, name and del.
                strField = strFieldName.Split(new char[] { '|' });

                // Parses the node's text into entities for the named table and appends them to
                // listEntity.
                Renrafen.ToolBox.Business.Service.CommonUpdateDataService.OperateUpdateData(strTableName, strField,
                    node.InnerText, ref listEntity);
            }
            // Rows are inserted or updated before the deletion pass below, so rows arriving with a
            // delete flag are first stored and then removed.
            this.SaveDownloadData(listEntity);

            string strFinalFieldFlag = string.Empty;
            // Only the table name and fields of the last data node read are checked, so the
            // deletion pass covers that one table.
            if (strTableName != null && strField != null)
            {
                // 从服务器获取的更新记录中如果存在字段名字为"del"或者"isdelete"的表示该行数据存在删除标志
                // 因此要删除本地存在的相应数据景点判断
                for (int i = 0; i < strField.Length; i++)
                {
                    // Matching ignores case and surrounding spaces, and the first match wins: with
                    // "id|IsDelete|del" the flag used is "isdelete".
                    if (strField[i] != null && (strField[i].ToLower().Trim() == "del"
                        || strField[i].ToLower().Trim() == "isdelete"))
                    {
                        strFinalFieldFlag = strField[i].ToLower().Trim();
                        break;
                    }
                }
            }
            if (!string.IsNullOrEmpty(strFinalFieldFlag))
            {
                this._sysBaseDataDao.DeleteDataWhichHasDel(strTableName, strFinalFieldFlag);
            }

            // Assumes a root.updateTime node is present; its text becomes the new stored update
            // time.
            node = getter.GetSelectedNode("root.updateTime");
            string strDt = node.InnerText;
            return DataConvert.ToDateTime(strDt);
        }
        #region 用户分类关系数据

        /// <summary>
        /// 更新用户分类关系数据
        /// </summary>
        /// <param name="startCurValue">增加的起始值</param>
        /// <param name="allowMaxValue">允许增加的最大值</param>
        private void UpdateUserSortRelData(int startCurValue, int allowMaxValue)
        {
            // Read from the user config with "false" as default, so on a user's first run the
            // local table is emptied and refilled from the server.
            bool bIsInitial = DataConvert.ToBoolean(Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "UserSortRel", "hasInitial", "false"));
            if (!bIsInitial)
            {
                // 将当前数据库中的分类关系数据全部清空
                this._sysBaseDataDao.ClearUserSortRel();

                // Set right after clearing, so later runs keep existing rows and only apply
                // changes.
                Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "UserSortRel", "hasInitial", "true");
            }

            string tableName = "sys_userSortRel";
            Renrafen.ApiClient.Request.SortMapping.UserSortRelGetListRequest request
                = new UserSortRelGetListRequest(this._sysBaseDataDao.GetLoginDomainName());
            request.DomainName = this._sysBaseDataDao.GetLoginDomainName();
            request.IsGZip = true;
            request.Sequence = CurrentLoginUser.Sequence;
            // Incremental fetch: only mappings changed since the stored time are requested.
            request.StartTime = this._sysBaseDataDao.GetLastUpdateTime(tableName);
            Renrafen.ApiClient.Response.SortMapping.UserSortRelGetListResponse response = request.GetResponse();
            // The request itself counts as half of this slice; with 66 and 33 this is 66 + 16 =
            // 82.
            this._curTaskValue = startCurValue + (allowMaxValue / 2);
            this.FireToolBaseDataProgressChangedThreadSafe();
            // On an error the slice is marked complete but the stored time stays unchanged, so the
            // same range is requested next time.
            if (response.IsError)
            {
                Renrafen.CommonUtil.Log.WriteLog("更新" + tableName + "数据时出现异常" + response.ErrorMessage);
                this._curTaskValue = startCurValue + allowMaxValue;
                this.FireToolBaseDataProgressChangedThreadSafe();
                return;
            }
            // Nothing changed: the slice is completed and the server's LastUpdateTime is still
            // saved as the new starting point.
            if (response.UserSortRelList == null || response.UserSortRelList.Count <= 0)
            {
                this._curTaskValue = startCurValue + allowMaxValue;
                this.FireToolBaseDataProgressChangedThreadSafe();
                this._sysBaseDataDao.UpdateLastUpdateTime(tableName, DataConvert.ToDateTime(response.LastUpdateTime));
                return;
            }

            // Property lists are read once and reused for every DTO copied in the loop.
            PropertyInfo[] propertyInfos = typeof(Renrafen.ApiClient.Response.SortMapping.UserSortRelDTO).GetProperties();
            Dictionary<string, PropertyInfo> backDbEntityDic = GetPropertyInfoDic(typeof(Renrafen.ToolBox.DbEntity.Sys_userSortRel));

            Renrafen.ToolBox.DbEntity.Sys_userSortRel sys_userMap = null;
            Renrafen.ApiClient.Response.SortMapping.UserSortRelDTO userMapDTO = null;
            int iCount = response.UserSortRelList.Count;
            int index = 0;
            for (int i = 0; i < iCount; i++)
            {
                userMapDTO = response.UserSortRelList[i];
                // A Del value of 1 deletes the local row whose key is the DTO's Id; any other
                // value inserts or updates it.
                if (userMapDTO.Del == 1)
                {
                    this._sysBaseDataDao.DeleteDataByKey<Renrafen.ToolBox.DbEntity.Sys_userSortRel>(userMapDTO.Id.ToString());
                }
                else
                {
                    sys_userMap = new Renrafen.ToolBox.DbEntity.Sys_userSortRel();
                    this.CopyProperties(response.UserSortRelList[i], propertyInfos, sys_userMap, backDbEntityDic);
                    this._sysBaseDataDao.InsertOrUpdateEntity<Renrafen.ToolBox.DbEntity.Sys_userSortRel>(sys_userMap);
                }

                index = i + 1;
                // The whole slice is spread over the rows: with start 66, width 33 and 4 rows,
                // after the second row the value is 66 + 2/4 × 33 = 82.5 before DataConvert.ToInt,
                // and the last row reaches 99.
                this._curTaskValue = DataConvert.ToInt(startCurValue + index * 1.0 / iCount * allowMaxValue);
                this.FireToolBaseDataProgressChangedThreadSafe();
            }

            // Saved only after every row is applied, so an exception in the loop keeps the old
            // start time.
            this._sysBaseDataDao.UpdateLastUpdateTime(tableName, DataConvert.ToDateTime(response.LastUpdateTime));
        }

        #endregion


        #region 触发时间

        private delegate void FireToolBaseDataProgressFinishDel(bool suc, string errMsg);
        private void FireToolBaseDataProgressFinish(bool suc, string errMsg)
        {
            if (this.ToolBaseDataProgressFinish != null)
            {
                this.ToolBaseDataProgressFinish(suc, errMsg);
            }
        }

        /// <summary>
        /// Fires at most once per run: clearing _inExc first stops any later call, and after Stop
        /// no finish event is raised.
        /// </summary>
        private void FireToolBaseDataProgressFinishThreadSafe(bool suc, string errMsg)
        {
            if (this._inExc)
            {
                this._inExc = false;
                // Marshals the handler call through ToolServer.InvokeLabel when the caller is not
                // on its thread.
                if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
                {

                    FireToolBaseDataProgressFinishDel fireToolBaseDataProgressFinishDel = FireToolBaseDataProgressFinish;
                    Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(fireToolBaseDataProgressFinishDel, suc, errMsg);
                }
                else
                {
                    this.FireToolBaseDataProgressFinish(suc, errMsg);
                }
            }
        }

        private delegate void FireToolBaseDataProgressChangedDel(int mainMaxValue, int mainCurValue, int curTaskMaxValue, int curTaskValue, string curProgressInfo);
        private void FireToolBaseDataProgressChanged(int mainMaxValue, int mainCurValue, int curTaskMaxValue, int curTaskValue, string curProgressInfo)
        {
            if (this.ToolBaseDataProgressChanged != null)
            {
                this.ToolBaseDataProgressChanged(mainMaxValue, mainCurValue, curTaskMaxValue, curTaskValue, curProgressInfo);
            }
        }

        /// <summary>
        /// Counters and text are copied into locals first, so the event receives one consistent set
        /// of values even if the worker changes them meanwhile.
        /// </summary>
        private void FireToolBaseDataProgressChangedThreadSafe()
        {
            int mainMaxValue = this._mainMaxValue;
            int mainCurValue = this._mainCurValue;

            int curTaskMaxValue = this._curTaskMaxValue;
            int curTaskValue = this._curTaskValue;
            string progressInfo = this.GetCurProgressInfo();

            if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {

                FireToolBaseDataProgressChangedDel fireToolBaseDataProgressChangedDel = FireToolBaseDataProgressChanged;
                Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(fireToolBaseDataProgressChangedDel, mainMaxValue, mainCurValue,
                    curTaskMaxValue, curTaskValue, progressInfo);
            }
            else
            {
                this.FireToolBaseDataProgressChanged(mainMaxValue, mainCurValue, curTaskMaxValue, curTaskValue,
                    progressInfo);
            }
        }

        /// <summary>
        /// The item number is shown counting from 1: with 3 types and _mainCurValue at 0 it says
        /// item 1 of 3.
        /// </summary>
        private string GetCurProgressInfo()
        {
            return "共" + this._mainMaxValue + "项基础数据需要更新，当前正更新第" +
                (this._mainCurValue + 1).ToString() + "项";
        }
        #endregion


        /// <summary>
        /// 操作下载数据
        /// </summary>
        /// <param name="listEntity">IList<BaseEntity></param>
        private void SaveDownloadData(IList<BaseEntity> listEntity)
        {
            // A null or empty list does nothing; otherwise each entity is inserted or updated one
            // by one.
            if (listEntity == null || listEntity.Count <= 0)
            {
                return;
            }
            for (int i = 0; i < listEntity.Count; i++)
            {
                this._sysBaseDataDao.InsertOrUpdateEntity<BaseEntity>(listEntity[i]);
            }
        }

        /// <summary>
        /// A reply counts as an error only if it starts with "error:"; the text after it becomes
        /// the exception message, so "error:timeout" throws "timeout". Any other reply, even one
        /// containing "error:" later, passes.
        /// </summary>
        private void OpeResult(string rs)
        {
            if (rs == null || rs.Length <= 0)
                return;
            if (rs.IndexOf("error:") != 0)
                return;
            string f = rs.Substring(rs.IndexOf("error:") + "error:".Length);
            if (f != null)
                throw new Exception(f);
            else
                return;
        }


        #endregion
    }
}
