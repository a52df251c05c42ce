/*
 * Builds upload task detail rows and writes them through ISpUploadTaskDetailDao, using the
 * platform and shop from IOperateDao's last step. Both overloads fetch the existing tasks for the
 * first element's user name and build one Sp_uploadTaskDetail per input element. They compare the
 * new tasks with the existing ones by a Shopid_Uploadtype_Uploadentityid key. The item overload
 * only adds missing tasks. The transfer-record overload also deletes existing tasks that no record
 * matched, so the stored set follows the records.
 */
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Renrafen.Tool.ComModule.CommOperate.Service
{
    public class SpUploadService:BaseService,ISpUploadTaskDetailService
    {
        #region 私有变量
        /// <summary>
        /// Two IOperateDao fields: the item overload reads the last step from _operationDao, and
        /// the record overload reads it from _operateDao.
        /// </summary>
        private IOperateDao _operationDao;
        private ISpUploadTaskDetailDao _spUploadTaskDetailDao;
        private IOperateDao _operateDao;

        #endregion

        #region 构造函数

        public SpUploadService(IOperateDao operationDao, ISpUploadTaskDetailDao spUploadTaskDetailDao, IOperateDao _operateDao)
        {
            this._operationDao = operationDao;
            _spUploadTaskDetailDao = spUploadTaskDetailDao;
            // this. is needed because the parameter _operateDao hides the field of the same name;
            // without it, the parameter would be assigned to itself and the field would stay null.
            this._operateDao = _operateDao;
            RegisterDao(this._operationDao);
            RegisterDao(_spUploadTaskDetailDao);
            RegisterDao(this._operateDao);
        }


        #endregion

        #region ISpUploadTaskDetailService 成员

        /// <summary>
        /// 执行上传任务明细数据
        /// 1.在导出宝贝描述数据时执行
        /// </summary>
        public void InsertUploadTaskDetailList(IList<Sp_item> list)
        {
            // Null or empty input returns before any DAO call.
            if (list == null || list.Count <= 0)
            {
                return;
            }
            // The whole batch is compared with tasks fetched for the first item's Sszgusername,
            // while each new task is stamped with CurrentLoginUser.UserName.
            string renrafenUsername = list[0].Sszgusername;
            Dictionary<string, Sp_uploadTaskDetail> dicTaskDetail = _spUploadTaskDetailDao.GetExistSp_uploadTaskDetailList(renrafenUsername);
            List<Sp_uploadTaskDetail> uploadTaskDetailList = new List<Sp_uploadTaskDetail>();
            OperationData operationData = _operationDao.GetLastStep();
            Sp_uploadTaskDetail taskDetail;
            foreach (Sp_item item in list)
            {
                taskDetail = new Sp_uploadTaskDetail();
                int sysId = operationData.SysId;
                // The upload type comes from the last step's platform, so every task in one batch
                // gets the same type.
                switch (sysId)
                {
                    case 1:
                        taskDetail.Uploadtype = 1;
                        break;
                    case 2:
                        taskDetail.Uploadtype = 6;
                        break;
                    default:
                        taskDetail.Uploadtype = 0;
                        break;
                }
                taskDetail.Uploadtypename = ToolInfo.GetToolName(ToolCode);
                taskDetail.Uploadentityid = item.Id;
                taskDetail.Uploadentityname = item.Name;
                taskDetail.Sszgusername = CurrentLoginUser.UserName;
                taskDetail.Shopid = operationData.ShopId;
                taskDetail.Sysid = operationData.SysId;
                taskDetail.Shopname = operationData.ShopName;
                taskDetail.Modifytime = (DateTime.Now);
                taskDetail.Uploadstate = 0;
                // Example: ShopId 8, SysId 2 (Uploadtype 6) and item Id 301 give the key 8_6_301.
                // An item whose key is already stored is not added again.
                string key = taskDetail.Shopid + "_" + taskDetail.Uploadtype + "_" + taskDetail.Uploadentityid;
                if (!dicTaskDetail.ContainsKey(key))
                {
                    uploadTaskDetailList.Add(taskDetail);
                }
            }
            // Called even when every item already had a task, in which case the list passed is
            // empty.
            _spUploadTaskDetailDao.InsertUploadTaskDetailList(uploadTaskDetailList);
        }

        /// <summary>
        /// 清除已经存在的任务项，执行上传任务明细数据
        /// 1.在属性设置点击下一步时执行
        /// </summary>
        public void InsertUploadTaskDetailList(IList<Sp_transferRecord> list)
        {
            //说明：一开始的目的是为了准确显示转换和上传任务项。如果出现有错误匹配的宝贝，则回在清除服务器中已有的数据后，进行重新写入。
            //点击属性设置下一步时，清空对应服务器数据。并执行重新写入。
            if (list == null || list.Count <= 0)
            {
                return;
            }
            // Existing tasks are loaded for the first record's RenrafenUserName, while each task
            // below gets its own record's RenrafenUserName.
            string renrafenUsername = list[0].RenrafenUserName;
            Dictionary<string, Sp_uploadTaskDetail> dicTaskDetail = _spUploadTaskDetailDao.GetExistSp_uploadTaskDetailList(renrafenUsername);
            OperationData operationData = _operateDao.GetLastStep();

            IList<Sp_transferRecord> spTransferRecordList = list;
            IList<Sp_uploadTaskDetail> insertTaskDetailList = new List<Sp_uploadTaskDetail>();
            HashSet<string> matchedKeys = new HashSet<string>();
            Sp_uploadTaskDetail taskDetail = null;
            foreach (Sp_transferRecord item in spTransferRecordList)
            {

                taskDetail = new Sp_uploadTaskDetail();
                taskDetail.Sysid = operationData.SysId;
                taskDetail.Shopid = operationData.ShopId;
                taskDetail.Shopname = operationData.ShopName;
                taskDetail.Uploadtypename = ToolInfo.GetToolName(ToolCode);
                // As in the item overload, the type comes from the last step's platform, so every
                // task in one call gets the same type.
                int sysId = operationData.SysId;
                switch (sysId)
                {
                    case 1:
                        taskDetail.Uploadtype = 1;
                        break;
                    case 2:
                        taskDetail.Uploadtype = 6;
                        break;
                    default:
                        taskDetail.Uploadtype = 0;
                        break;
                }
                taskDetail.Uploadentityname = item.Sourceitemname;
                // Here the entity id is the record's Targetitemid and the name is its
                // Sourceitemname, whereas the item overload uses the item's Id and Name.
                taskDetail.Uploadentityid = item.Targetitemid;
                taskDetail.Sszgusername = item.RenrafenUserName;
                taskDetail.Uploadstate = 0;
                taskDetail.Modifytime = DateTime.Now;
                taskDetail.Del = 0;
                string key = taskDetail.Shopid + "_" + taskDetail.Uploadtype + "_" + taskDetail.Uploadentityid;
                // A stored key is removed from dicTaskDetail so it is kept rather than deleted,
                // and is remembered in matchedKeys. Without matchedKeys, a second record with that
                // key would look new after the removal and be inserted. Example: stored keys A and
                // B with records keyed A, A and C keep A, insert C and delete B.
                if (dicTaskDetail.ContainsKey(key))
                {
                    dicTaskDetail.Remove(key);
                    matchedKeys.Add(key);
                }
                else if (!matchedKeys.Contains(key))
                {
                    insertTaskDetailList.Add(taskDetail);
                }
            }
            //删除已经不存在的task
            IList<Sp_uploadTaskDetail> deleteList = new List<Sp_uploadTaskDetail>();
            // Entries still left matched no record and are deleted before the inserts run.
            if (dicTaskDetail.Count > 0)
            {
                foreach (KeyValuePair<string, Sp_uploadTaskDetail> keyvalue in dicTaskDetail)
                {
                    deleteList.Add(keyvalue.Value);
                }
                this._spUploadTaskDetailDao.ClearUploadTaskDetailList(deleteList);
            }
            //插入新的task
            this._spUploadTaskDetailDao.InsertUploadTaskDetailList(insertTaskDetailList);
        }
        #endregion
    }
}
