using System;
using System.Collections.Generic;
using System.Reflection;
using Renrafen.ApiClient;
using Renrafen.ApiClient.Request;
using Renrafen.ApiClient.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao;

namespace ToolSync
{
    internal partial class ToolDataSyncWorker
    {
        /// <summary>
        /// Incremental sync of one system base-data table, as UpdatePropertyNames does for the
        /// property names: asks the server for the rows changed since the stored time, writes each
        /// row into the local table (columns matched by name), then removes the rows the server
        /// marked deleted and stores the server's time. On an error reply only a log line is written
        /// and the stored time stays, so the same range is asked for again next run.
        /// </summary>
        private void UpdateBaseDataTable<TRequest, TResponse, TDto, TEntity>(SysBaseDataTypeEnum dataType)
            where TRequest : BaseGetUpdateRequest<TResponse>
            where TResponse : BaseGetResponse<TDto>
            where TDto : class
            where TEntity : BaseEntity, new()
        {
            TRequest request = (TRequest)Activator.CreateInstance(typeof(TRequest), string.Empty);
            request.DomainName = _syncDao.GetLoginDomainName();
            request.IsGZip = false;
            request.Sequence = CurrentLoginUser.Sequence;
            request.StartTime = _syncDao.GetLastUpdateTime(dataType);

            TResponse response = request.GetResponse();

            _currentTaskValue = _currentTaskMax / 2;
            ReportProgress();

            if (response.IsError)
            {
                Log.WriteLog("[" + dataType.ToString() + "]更新失败" + response.ErrorMessage + " " + response.SubErrorMessage);
                _currentTaskValue = _currentTaskMax;
                ReportProgress();
                return;
            }

            List<TDto> rows = response.NodeList;
            int totalCount = rows == null ? 0 : rows.Count;
            if (totalCount > 0)
            {
                PropertyInfo[] sourceProperties = typeof(TDto).GetProperties();
                Dictionary<string, PropertyInfo> targetProperties = GetPropertyMap(typeof(TEntity));
                for (int i = 0; i < totalCount; i++)
                {
                    TEntity entity = new TEntity();
                    CopyProperties(rows[i], sourceProperties, entity, targetProperties);
                    _syncDao.InsertOrUpdateEntity<TEntity>(entity);

                    _currentTaskValue = CalcProgress(totalCount, i + 1);
                    ReportProgress();
                }
                _syncDao.DeleteDataWhichHasDel<TEntity>("Del");
            }

            _syncDao.UpdateLastUpdateTime(dataType, DataConvert.ToDateTime(response.LastUpdateTime));
            _currentTaskValue = _currentTaskMax;
            ReportProgress();
        }
    }
}
