using System;
using System.Collections.Generic;
using System.Reflection;
using Renrafen.ApiClient;
using Renrafen.ApiClient.Request;
using Renrafen.ApiClient.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace BaseDataSync
{
    partial class BaseDataUpdater
    {
        /// <summary>
        /// Incremental sync of one tool base-data table, as UpdateNeedSortTable does for the sort
        /// relations: the rows changed since the table's stored time are written locally (columns
        /// matched by name), rows the server marked deleted (Del) are removed, and the server's time
        /// is stored. The step's progress runs from startValue over allowValue. On an error reply
        /// the step is shown finished and the stored time stays.
        /// </summary>
        private void UpdateFromOneServerDataTable<TRequest, TResponse, TDto, TEntity>(string tableName, int startValue, int allowValue)
            where TRequest : BaseGetUpdateRequest<TResponse>
            where TResponse : BaseGetResponse<TDto>
            where TDto : class
            where TEntity : BaseEntity, new()
        {
            string domainName = mDataOperater.GetLoginDomainName();
            TRequest request = (TRequest)Activator.CreateInstance(typeof(TRequest), domainName);
            request.DomainName = domainName;
            request.IsGZip = true;
            request.Sequence = CurrentLoginUser.Sequence;
            request.StartTime = mDataOperater.GetLastUpdateTime(tableName);

            TResponse response = request.GetResponse();

            mCurTaskValue = startValue + allowValue / 2;
            RaiseToolBaseDataProgressChangedEvent();

            if (response.IsError)
            {
                Log.WriteLog("更新[" + tableName + "]失败：" + response.ErrorMessage);
                mCurTaskValue = startValue + allowValue;
                RaiseToolBaseDataProgressChangedEvent();
                return;
            }

            List<TDto> rows = response.NodeList;
            int count = rows == null ? 0 : rows.Count;
            if (count > 0)
            {
                PropertyInfo[] sourceProperties = typeof(TDto).GetProperties();
                Dictionary<string, PropertyInfo> targetProperties = GetPropertyMap(typeof(TEntity));
                for (int i = 0; i < count; i++)
                {
                    TEntity entity = new TEntity();
                    CopyProperties(rows[i], sourceProperties, entity, targetProperties);
                    mDataOperater.InsertOrUpdateEntity(entity);

                    mCurTaskValue = DataConvert.ToInt(startValue + ((i + 1) * 1.0 / count) * allowValue);
                    RaiseToolBaseDataProgressChangedEvent();
                }
                mDataOperater.DeleteDataWhichHasDel<TEntity>("Del");
            }

            mDataOperater.UpdateLastUpdateTime(tableName, DataConvert.ToDateTime(response.LastUpdateTime));
            mCurTaskValue = startValue + allowValue;
            RaiseToolBaseDataProgressChangedEvent();
        }
    }
}
