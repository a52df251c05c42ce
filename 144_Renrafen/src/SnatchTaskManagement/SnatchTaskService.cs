/*
 * Keeps snatch tasks and their items in the local database through the injected DAO, and can also
 * register them with a cloud service. SubmitSnatchTask decides whether to create a cloud task and
 * saves the task row with the cloud id. It then saves one item row per id and deletes the other
 * tasks the DAO reports as needing deletion, cancelling unfinished cloud tasks remotely.
 * CancelSnatchTask cancels a local task and its cloud counterpart. Cloud calls use the current
 * login user's name and sequence value. Most failures are logged and swallowed, so callers get 0
 * or nothing back instead of exceptions.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ApiClient;
using Renrafen.ApiClient.CloudSnatch;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business.Service.CloudSnatch;
using Newtonsoft.Json;
using App.SnatchTaskDao;
using SnatchTask;
using Renrafen.ToolBox.Business.DataRef.CloudSnatch.Snatch;

namespace SnatchTaskManagement
{
    class SnatchTaskService : ISnatchTaskService, Renrafen.ToolBox.Common.IServiceBase
    {

        //访问数据对象
        private ISnatchTaskDao snatch_dao;

        
        //构造方法
        public SnatchTaskService(ISnatchTaskDao snatch_dao) {
            // Every method calls through this DAO without a null check, so a non-null DAO is
            // required.
            this.snatch_dao = snatch_dao;
        }

        

        //===============当前对象独占部分===============begin================

        /// <summary>
        /// 主线程库存更新待操作商品列表
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Snatch_item> GetItemNoOperate(int max_item_task_num) {
            // The cap goes straight to the DAO, which decides which items are returned and in what
            // order.
            return this.snatch_dao.GetItemNoOperate(max_item_task_num);
        }

        /// <summary>
        /// 将待操作商品设置为正在操作
        /// </summary>
        /// <param name="snatch_itemid"></param>
        public void SetItemHasOperate(int snatch_itemid) {
            this.snatch_dao.SetItemHasOperate(snatch_itemid);
        }



        #region Submit 抢购提交服务 提交商品抢购任务

        /// <summary>
        /// 提交商品抢购任务
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="taskName"></param>
        /// <param name="numIids"></param>
        /// <param name="AddType"></param>
        /// <param name="AddTime"></param>
        /// <param name="AddRuleNumber"></param>
        /// <param name="AddRuleNumberType"></param>
        /// <returns></returns>
        public int SubmitSnatchTask(int shopId, string taskName, string[] numIids, int AddType, string AddTime, int AddRuleNumber, int AddRuleNumberType)
        {
            //验证参数
            if (shopId <= 0 || numIids == null || numIids.Length <= 0) {
                // 0 means nothing was saved, the same result a failed save gives.
                return 0;
            }
            //taskid
            int taskId = 0;
            try {
                int numIidsCount = numIids.Length;

                //判断免费版
                int intCongfigSnatchMaxItemCountFather = DataConvert.ToInt(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("Price", "SnatchMaxItemCountFather", "", "20"));
                
                
                string privateIP = MacGetter.GetMacAddress();
                string userName = Renrafen.ToolBox.Common.CurrentLoginUser.UserName;
                string uUAccount = Renrafen.ToolBox.Common.CurrentLoginUser.Sequence;
                
                //开关打开，或商品数超出上限，或 AddType 为 1、2 时提交云端任务
                int snatch_sh_taskid = 0;
                bool config_value = DataConvert.ToBoolean(AppConfig.GetConfig("Config", "IsUserCloudSnatch", "true"));
                // A cloud task is requested when the config switch is on (its default is "true"),
                // when AddType is 1 or 2, or when AddType is 0 with more items than the limit. For
                // example, with the switch off, AddType 0 and a limit of 20, 25 items go to the
                // cloud and 15 stay local.
                if (config_value || (AddType == 0 && numIidsCount > intCongfigSnatchMaxItemCountFather) || AddType == 1 || AddType == 2
                        ) {
                    snatch_sh_taskid = SnatchTaskAcceptNewAPI(shopId, numIids, userName, uUAccount, privateIP, AddType, AddTime, AddRuleNumber);
                }


                //将新任务信息写入数据库，并返回Id
                int FromType = 0;
                if (snatch_sh_taskid > 0) {
                    // FromType is 1 only when the cloud returned a positive id; a failed cloud
                    // call leaves it 0, and the task is saved as local.
                    FromType = 1; //在线商品
                }
                taskId= this.snatch_dao.SaveTask(snatch_sh_taskid, FromType, shopId, userName, numIidsCount, taskName);
                
                //将抢购任务明细添加到数据库
                if (taskId > 0) {
                    for (int numIidsIndex = 0; numIidsIndex < numIids.Length; numIidsIndex++) {
                        // One item row per id, in array order; repeated ids are each saved.
                        this.snatch_dao.SaveItems(taskId, FromType, shopId, userName, numIids[numIidsIndex], AddType, AddTime, AddRuleNumber, AddRuleNumberType, 0);
                    }
                } else {
                    Log.WriteLog("任务保存失败");
                    // A task id of 0 or less means the save failed; no items are written, and that
                    // value is returned.
                    return taskId;
                }

                //删除商铺任务
                try {
                    // The DAO chooses which tasks to delete based on the name, the new task id and
                    // the shop.
                    IList<Snatch_task> existTasks = snatch_dao.GetTaskListNeedDelete(taskName, taskId, shopId);
                    if (existTasks != null && existTasks.Count > 0) {
                        for (int i = 0; i < existTasks.Count; i++) {
                            // Each deletion has its own try, so one failure does not stop the
                            // remaining tasks from being deleted.
                            try {
                                //删除本地数据库商品和抢购记录
                                snatch_dao. DeleteTaskAndItems(existTasks[i].Id);
                                //如果删除了在线的商品任务；统一通知服务器端抛弃任务
                                if (existTasks[i].Fromtype == (int)Tool_snatchTaskFromType.云端采集 && existTasks[i].Nettaskid > 0 && existTasks[i].Taskfinish == 0) {
                                    SnatchTaskCancel(existTasks[i].Nettaskid);
                                }
                            }
                            catch (Exception ex) {
                                Log.WriteLog("抢购任务 " + taskName + " 保存后，删除任务 " + existTasks[i].Id + "，出现异常", ex);
                            }
                        }
                    }
                }
                catch(Exception ee) {
                    Log.WriteLog("抢购任务 "+taskName+ " 保存前删除同名任务出现异常", ee);
                }
            }catch(Exception ex) {
                Log.WriteLog("用户抢购任务提交失败",ex);
            }
            // If an exception is thrown after SaveTask, the saved id is still returned, even when
            // its items were only partly written.
            return taskId;
        }





        //------------------cloud service
        int SnatchTaskAcceptNewAPI(int shopId, string[] numIids, string userName, string uUAccount, string privateIP, int AddType, string AddTime, int AddRuleNumber) {
            int snatchTaskId = 0;
            try {
                // AddRuleNumber is reduced to a flag: 0 becomes false, and any other value becomes
                // true.
                string responseString = CloudService.SnatchTaskAcceptNew(uUAccount, userName, numIids, AddTime, AddRuleNumber == 0 ? false : true, AddType, shopId);

                //反序列化
                JsonSerializer jsonSerializer= new JsonSerializer();
                // A null response string throws inside StringReader; the catch handles it and the
                // result is 0.
                JsonReader jsonReader = new JsonTextReader(new StringReader(responseString));
                SnatchTaskAcceptResponse taskAcceptResponse = jsonSerializer.Deserialize<SnatchTaskAcceptResponse>(jsonReader); 
                jsonReader.Close();

                //获取抢购任务Id
                if (taskAcceptResponse != null) {
                    // TaskId is taken even when ErrorCode is positive; the error is only logged.
                    snatchTaskId = taskAcceptResponse.TaskId;
                    if (taskAcceptResponse.ErrorCode > 0) {
                        Log.WriteLog("创建云端任务失败；错误代码：" + taskAcceptResponse.ErrorCode + "；错误描述：" + taskAcceptResponse.ErrorMessage);
                    }
                }
            }
            catch (Exception ex) {
                Log.WriteLog("抢购任务提交到阿里云出错：", ex);
            }
            // The result is 0 when the call threw or the response deserialized to null.
            return snatchTaskId;
        }



        void SnatchTaskCancel(int taskId) {
            string loginName = Renrafen.ToolBox.Common.CurrentLoginUser.UserName;
            string securityKey = Renrafen.ToolBox.Common.CurrentLoginUser.Sequence;
            // Exceptions are not caught here; each caller has its own catch around this call.
            CloudService.CancelSnatchTask(securityKey, loginName, (taskId).ToString());
        }

        #endregion


        /// <summary>
        /// 放弃抢购任务
        /// </summary>
        /// <param name="taskId"></param>
        public void CancelSnatchTask(int taskId) {
            if(taskId<=0){
                // Ids of 0 or less are ignored without any lookup.
                return;
            }
            try {
                Snatch_task existTask = snatch_dao.GetTask(taskId);
                if (existTask == null) {
                    return;
                }
                // The local task is cancelled before the remote one. Unlike the cleanup in
                // SubmitSnatchTask, the remote cancel here ignores the source type and the finish
                // flag and depends only on a positive cloud id.
                snatch_dao.CancelTask(existTask);
                if (existTask.Nettaskid > 0) {
                   SnatchTaskCancel(existTask.Nettaskid);
                }
            } catch (Exception ex) {
                Log.WriteLog("抢购停止异常", ex);
            }
        }


        /// <summary>
        /// 判断抢购任务是否完成
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public bool SnatchTaskIsFinish(int taskId, out int snatchItemCount, out int snatching, out int succeeded, out int failed) {
            //判断任务是否结束
            bool isFinish = snatch_dao.GetTaskIsFinish(taskId);
            //数据统计
            snatchItemCount = snatch_dao.GetItemCount(taskId, out snatching, out succeeded, out failed);
            return isFinish;
        }


        

        //===============当前对象独占部分===============end================
    }
}
