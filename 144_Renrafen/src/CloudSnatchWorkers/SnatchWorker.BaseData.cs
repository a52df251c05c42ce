using System;
using System.Collections.Generic;
using System.Reflection;
using Renrafen.ApiClient;
using Renrafen.ApiClient.Request;
using Renrafen.ApiClient.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao;

namespace CloudSnatchWorkers
{
    partial class SnatchWorker
    {
        /// <summary>
        /// Incremental sync of one system base-data table (the snatch worker refreshes the system
        /// configuration with it): the rows changed since the stored time are written locally
        /// (columns matched by name), rows marked deleted are removed, and the server's time is
        /// stored. An error reply is logged and leaves the stored time as it was.
        /// </summary>
        private void SyncBaseData<TRequest, TResponse, TDto, TEntity>(SysBaseDataTypeEnum dataType)
            where TRequest : BaseGetUpdateRequest<TResponse>
            where TResponse : BaseGetResponse<TDto>
            where TDto : class
            where TEntity : BaseEntity, new()
        {
            TRequest request = (TRequest)Activator.CreateInstance(typeof(TRequest), string.Empty);
            request.DomainName = dataSyncDao.GetLoginDomainName();
            request.IsGZip = false;
            request.Sequence = CurrentLoginUser.Sequence;
            request.StartTime = dataSyncDao.GetLastUpdateTime(dataType);

            TResponse response = request.GetResponse();
            if (response.IsError)
            {
                Log.WriteLog("[" + dataType.ToString() + "]更新失败" + response.ErrorMessage + " " + response.SubErrorMessage);
                return;
            }

            List<TDto> rows = response.NodeList;
            if (rows != null && rows.Count > 0)
            {
                PropertyInfo[] sourceProperties = typeof(TDto).GetProperties();
                Dictionary<string, PropertyInfo> targetProperties = new Dictionary<string, PropertyInfo>(StringComparer.OrdinalIgnoreCase);
                foreach (PropertyInfo property in typeof(TEntity).GetProperties())
                {
                    targetProperties[property.Name] = property;
                }
                foreach (TDto row in rows)
                {
                    TEntity entity = new TEntity();
                    foreach (PropertyInfo source in sourceProperties)
                    {
                        PropertyInfo target;
                        if (targetProperties.TryGetValue(source.Name, out target) && target.CanWrite && target.PropertyType == source.PropertyType)
                        {
                            target.SetValue(entity, source.GetValue(row, null), null);
                        }
                    }
                    dataSyncDao.InsertOrUpdateEntity<TEntity>(entity);
                }
                dataSyncDao.DeleteDataWhichHasDel<TEntity>("Del");
            }
            dataSyncDao.UpdateLastUpdateTime(dataType, DataConvert.ToDateTime(response.LastUpdateTime));
        }
    }
}
