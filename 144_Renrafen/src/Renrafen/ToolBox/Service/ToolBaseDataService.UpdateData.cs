using System;
using System.Collections.Generic;
using System.Reflection;
using Renrafen.ApiClient.Request;
using Renrafen.ApiClient.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// The other half of ToolBaseDataService: the incremental sync of one tool base-data table and
    /// the contract the toolbox registers it under (IsRunning is its InExc).
    /// </summary>
    partial class ToolBaseDataService : global::App.ToolBase.Update.IToolBaseDataService
    {
        public bool IsRunning
        {
            get { return this._inExc; }
        }

        /// <summary>
        /// Asks the server for the rows changed since the table's stored time, writes each row locally
        /// (columns matched by name), removes the rows marked deleted (Del) and stores the server's
        /// time. The step's progress runs from startValue over allowValue; on an error reply the step
        /// is shown finished and the stored time stays.
        /// </summary>
        private void UpdateData<TRequest, TResponse, TDto, TEntity>(string tableName, int startValue, int allowValue)
            where TRequest : BaseGetUpdateRequest<TResponse>
            where TResponse : BaseGetResponse<TDto>
            where TDto : class
            where TEntity : BaseEntity, new()
        {
            string domainName = this._sysBaseDataDao.GetLoginDomainName();
            TRequest request = (TRequest)Activator.CreateInstance(typeof(TRequest), domainName);
            request.DomainName = domainName;
            request.IsGZip = true;
            request.Sequence = CurrentLoginUser.Sequence;
            request.StartTime = this._sysBaseDataDao.GetLastUpdateTime(tableName);
            TResponse response = request.GetResponse();

            this._curTaskValue = startValue + allowValue / 2;
            this.FireToolBaseDataProgressChangedThreadSafe();
            if (response.IsError)
            {
                Log.WriteLog("更新" + tableName + "数据时出现异常" + response.ErrorMessage);
                this._curTaskValue = startValue + allowValue;
                this.FireToolBaseDataProgressChangedThreadSafe();
                return;
            }

            List<TDto> rows = response.NodeList;
            int count = rows == null ? 0 : rows.Count;
            if (count > 0)
            {
                PropertyInfo[] sourceProperties = typeof(TDto).GetProperties();
                Dictionary<string, PropertyInfo> targetProperties = GetPropertyInfoDic(typeof(TEntity));
                for (int i = 0; i < count; i++)
                {
                    TEntity entity = new TEntity();
                    this.CopyProperties(rows[i], sourceProperties, entity, targetProperties);
                    this._sysBaseDataDao.InsertOrUpdateEntity<TEntity>(entity);
                    this._curTaskValue = DataConvert.ToInt(startValue + (i + 1) * 1.0 / count * allowValue);
                    this.FireToolBaseDataProgressChangedThreadSafe();
                }
                this._sysBaseDataDao.DeleteDataWhichHasDel<TEntity>("Del");
            }

            this._sysBaseDataDao.UpdateLastUpdateTime(tableName, DataConvert.ToDateTime(response.LastUpdateTime));
            this._curTaskValue = startValue + allowValue;
            this.FireToolBaseDataProgressChangedThreadSafe();
        }
    }
}
