/*
 * Static gateway that downloads and updates base tables, category properties, property values,
 * default values, users and error reports from the shop data service. Each public method first
 * calls a private helper that invokes the matching operation on one shared SOAP Service object;
 * the helper catches any exception, logs it and reports the failure through its out flag. Only
 * when that flag is false does the public method build an HTTP request object against Domain, fill
 * its string properties and return GetResponse, whose exceptions reach the caller. Domain is set
 * by the static constructor and read on every call, both to point the SOAP client at service.asmx
 * and to build the fallback request.
 */
using System;

using Renrafen.CommonUtil;

using Renrafen.ApiClient.com.quarovo.service;

namespace Renrafen.ApiClient.NetShop
{
    using Service = Renrafen.ApiClient.com.quarovo.service.Service;

    /// <summary>
    /// XS数据下载
    /// </summary>
    public static class NetShopService
    {
        /// <summary>
        /// Backing field for Domain; it holds the domain without trailing slashes, or an empty
        /// string after an empty assignment.
        /// </summary>
        private static string _domain;
        /// <summary>
        /// 获取或设置域名
        /// </summary>
        public static string Domain
        {
            get
            {
                // When the domain is empty, the SOAP attempt fails inside its helper's try and is
                // only logged, and then the fallback's own read of Domain throws this exception to
                // the caller.
                if (string.IsNullOrEmpty(_domain)) throw new Exception("网店数据服务的域名未赋值");
                return _domain;
            }
            set
            {
                // All trailing slashes are removed, e.g. "host//" becomes "host", so
                // "/service.asmx" can be appended without a double slash; assigning null or empty
                // stores an empty string, which makes the getter throw.
                if (!string.IsNullOrEmpty(value)) _domain = value.TrimEnd('/');
                else _domain = string.Empty;
            }
        }

        /// <summary>
        /// One SOAP client shared by every call; the static constructor creates it and GetService
        /// overwrites its Url before each use.
        /// </summary>
        private static Service _service;
        private static Service GetService()
        {
            // Every helper calls this overload, so the SOAP endpoint is always service.asmx under
            // the current Domain.
            return GetService(null);
        }
        private static Service GetService(string requestPath)
        {
            string url = null;
            // Example: with Domain "host" and no path the URL is "host/service.asmx"; with path
            // "/x.asmx" the leading slash is trimmed, giving "host/x.asmx".
            if (string.IsNullOrEmpty(requestPath)) url = Domain + "/service.asmx";
            else url = Domain + "/" + requestPath.TrimStart('/');
            // The URL is reassigned on every call, so a later change to Domain applies to the next
            // request without creating a new client.
            if (!string.IsNullOrEmpty(url)) _service.Url = url;

            return _service;
        }

        static NetShopService()
        {
            // A built-in default is set first so that Domain is not empty after type
            // initialization; a non-empty value read through AppConfig.GetConfig then replaces it.
            Domain = "http://service1.example";
            string domain = AppConfig.GetConfig("AppConfig", "Domain", "NetShopService");
            if (!string.IsNullOrEmpty(domain)) Domain = domain;
            // The client is created last; the static constructor finishes before any public method
            // runs, so GetService always finds _service assigned.
            _service = new Service();
        }

        /// <summary>
        /// 使用xs下载基础表数据
        /// </summary>
        /// <param name="sequence">登录序列号</param>
        /// <param name="tableName">下载的表名</param>
        /// <param name="isSuc">用于标识该方法是否执行成功</param>
        /// <returns>表数据</returns>
        static string DownloadBaseDataFromXS(string sequence, string tableName, out bool isSuc)
        {
            // Starts empty so that a failed SOAP call returns an empty string, but callers decide
            // by isSuc, not by this text.
            string dt = string.Empty;
            isSuc = false;
            try
            {
                dt = GetService().DownloadBasicData(sequence, tableName);
                // The flag turns true only when the SOAP call returned without throwing, even if
                // the text it returned is empty or null, and then no fallback is tried.
                isSuc = true;
            }
            catch (Exception err)
            {
                string errTableName = string.Empty;
                // For the log message, names longer than four characters lose their first three,
                // e.g. "BD_Staff" (8 characters) is logged as "Staff" and "BD_GradeValue" as
                // "GradeValue", while a name of four characters or fewer is logged whole; a null
                // or empty name logs no name.
                if (!string.IsNullOrEmpty(tableName))
                {
                    if (tableName.Length > 4)
                    {
                        errTableName = tableName.Substring(3);
                    }
                    else
                    {
                        errTableName = tableName;
                    }
                }
                Log.WriteLog("使用xs下载基础表" + errTableName + "数据失败", err);
            }

            return dt;
        }

        /// <summary>
        /// 下载属性数据
        /// </summary>
        /// <param name="sysSortId">系统类目ID</param>
        /// <param name="lastUpdateId">最后一条数据ID</param>
        /// <param name="lastUpdateTime">最后更新日期</param>
        /// <param name="isChildBrandPro">是否是品牌的子属性</param>
        /// <returns></returns>
        public static string DownloadProperty(int sysSortId, int lastUpdateId, DateTime lastUpdateTime, bool isChildBrandPro)
        {
            // The SOAP helper runs first; a false flag means it threw and was logged, and only
            // then is the HTTP fallback used.
            bool isSuc = false;
            string result = DownloadPropertyFromXs(sysSortId,lastUpdateId,lastUpdateTime,isChildBrandPro, out isSuc);
            if (isSuc)
                return result;

            DownloadPropertyRequest request = new DownloadPropertyRequest(Domain);
            request.SysSortId = sysSortId.ToString();
            // Property dates go out with milliseconds, as "yyyy-MM-dd HH:mm:ss.fff", the same text
            // given to the SOAP call, whereas the Update methods send whole seconds.
            request.LastUpdateTime = lastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss.fff");
            request.LastUpdateId = lastUpdateId.ToString();
            // The flag is sent as bool.ToString(), that is "True" or "False".
            request.IsChildBrandPro = isChildBrandPro.ToString();
            // Unlike the SOAP path, nothing here is caught, so an exception from the fallback
            // request reaches the caller.
            return request.GetResponse();
        }

        /// <summary>
        /// 使用xs下载属性数据
        /// </summary>
        /// <param name="sysSortId">系统类目ID</param>
        /// <param name="lastUpdateId">最后一条数据ID</param>
        /// <param name="lastUpdateTime">最后更新日期</param>
        /// <param name="isChildBrandPro">是否是品牌的子属性</param>
        /// <param name="isSuc">用于标识该方法是否执行成功</param>
        /// <returns></returns>
        static string DownloadPropertyFromXs(int sysSortId, int lastUpdateId, DateTime lastUpdateTime, bool isChildBrandPro, out bool isSuc)
        {
            string dt = string.Empty;
            isSuc = false;
            try
            {
                // The SOAP operation takes the date as formatted text but the category id, last id
                // and flag as typed values.
                dt = GetService().DownloadProperty(sysSortId, lastUpdateId, lastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss.fff"), isChildBrandPro);
                isSuc = true;
            }
            catch (Exception err)
            {
                // The category id is written into the log message so that failures for different
                // categories can be told apart.
                Log.WriteLog("使用xs下载类目" + sysSortId + "的属性失败", err);
            }

            return dt;
        }

        /// <summary>
        /// 下载属性删除数据
        /// </summary>
        /// <param name="sysSortId">系统类目ID</param>
        /// <param name="lastUpdateId">最后一条数据ID</param>
        /// <param name="lastUpdateTime">最后更新日期</param>
        /// <returns></returns>
        public static string DownloadPropertyDel(int sysSortId, int lastUpdateId, DateTime lastUpdateTime)
        {
            bool isSuc = false;
            string result = DownloadPropertyDelFromXs(sysSortId, lastUpdateId, lastUpdateTime, out isSuc);
            if (isSuc)
                return result;

            // Only the category, last id and last time are filled in; the deletion download
            // carries no child-brand flag.
            DownloadPropertyDelRequest request = new DownloadPropertyDelRequest(Domain);
            request.SysSortId = sysSortId.ToString();
            request.LastUpdateTime = lastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss.fff");
            request.LastUpdateId = lastUpdateId.ToString();
            return request.GetResponse();
        }

        /// <summary>
        /// 使用xs属性删除数据
        /// </summary>
        /// <param name="sysSortId">系统类目ID</param>
        /// <param name="lastUpdateId">最后一条数据ID</param>
        /// <param name="lastUpdateTime">最后更新日期</param>
        /// <param name="isSuc">用于标识该方法是否执行成功</param>
        /// <returns></returns>
        static string DownloadPropertyDelFromXs(int sysSortId, int lastUpdateId, DateTime lastUpdateTime, out bool isSuc)
        {
            string dt = string.Empty;
            isSuc = false;
            try
            {
                // Same try-then-log pattern as the other helpers: any exception leaves isSuc false
                // and dt empty.
                dt = GetService().DownloadPropertyDel(sysSortId, lastUpdateId, lastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                isSuc = true;
            }
            catch (Exception err)
            {
                Log.WriteLog("使用xs下载类目" + sysSortId + "删除的属性数据失败", err);
            }

            return dt;
        }

        /// <summary>
        /// 下载属性值数据
        /// </summary>
        /// <param name="sysSortId">系统类目ID</param>
        /// <param name="lastUpdateId">最后一条数据ID</param>
        /// <param name="lastUpdateTime">最后更新日期</param>
        /// <param name="isBrandProValue">是否是品牌属性值</param>
        /// <returns></returns>
        public static string DownloadPropertyValue(int sysSortId, int lastUpdateId, DateTime lastUpdateTime, bool isBrandProValue)
        {
            bool isSuc = false;
            // Same try-then-fallback flow as DownloadProperty, with isBrandProValue in place of
            // the child-brand flag.
            string result = DownloadPropertyValueFromXs(sysSortId,lastUpdateId,lastUpdateTime,isBrandProValue, out isSuc);
            if (isSuc)
                return result;

            DownloadPropertyValueRequest request = new DownloadPropertyValueRequest(Domain);
            request.SysSortId = sysSortId.ToString();
            request.LastUpdateTime = lastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss.fff");
            request.LastUpdateId = lastUpdateId.ToString();
            // As with IsChildBrandPro, the bool goes out as "True" or "False".
            request.IsBrandProValue = isBrandProValue.ToString();
            return request.GetResponse();
        }
        
        /// <summary>
        /// 使用xs下载属性值数据
        /// </summary>
        /// <param name="sysSortId">系统类目ID</param>
        /// <param name="lastUpdateId">最后一条数据ID</param>
        /// <param name="lastUpdateTime">最后更新日期</param>
        /// <param name="isBrandProValue">是否是品牌属性</param>
        /// <param name="isSuc">用于标识该方法是否执行成功</param>
        /// <returns></returns>
        static string DownloadPropertyValueFromXs(int sysSortId, int lastUpdateId, DateTime lastUpdateTime, bool isBrandProValue, out bool isSuc)
        {
            string dt = string.Empty;
            isSuc = false;
            try
            {
                dt = GetService().DownloadPropertyValue(sysSortId, lastUpdateId, lastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss.fff"), isBrandProValue);
                isSuc = true;
            }
            catch (Exception err)
            {
                Log.WriteLog("使用xs下载类目" + sysSortId + "的属性值数据失败", err);
            }

            return dt;
        }

        /// <summary>
        /// 下载属性值删除数据
        /// </summary>
        /// <param name="sysSortId">系统类目ID</param>
        /// <param name="lastUpdateId">最后一条数据ID</param>
        /// <param name="lastUpdateTime">最后更新日期</param>
        /// <returns></returns>
        public static string DownloadPropertyValueDel(int sysSortId, int lastUpdateId, DateTime lastUpdateTime)
        {
            bool isSuc = false;
            string result = DownloadPropertyValueDelFromXs(sysSortId, lastUpdateId, lastUpdateTime, out isSuc);
            if (isSuc)
                return result;

            // Like the property deletion download, this request sends only category, last id and
            // last time.
            DownloadPropertyValueDelRequest request = new DownloadPropertyValueDelRequest(Domain);
            request.SysSortId = sysSortId.ToString();
            request.LastUpdateTime = lastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss.fff");
            request.LastUpdateId = lastUpdateId.ToString();
            return request.GetResponse();
        }

        /// <summary>
        /// 使用xs属性值删除数据
        /// </summary>
        /// <param name="sysSortId">系统类目ID</param>
        /// <param name="lastUpdateId">最后一条数据ID</param>
        /// <param name="lastUpdateTime">最后更新日期</param>
        /// <param name="isSuc">用于标识该方法是否执行成功</param>
        /// <returns></returns>
        static string DownloadPropertyValueDelFromXs(int sysSortId, int lastUpdateId, DateTime lastUpdateTime, out bool isSuc)
        {
            string dt = string.Empty;
            isSuc = false;
            try
            {
                dt = GetService().DownloadPropertyValueDel(sysSortId, lastUpdateId, lastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                isSuc = true;
            }
            catch (Exception err)
            {
                Log.WriteLog("使用xs下载类目" + sysSortId + "删除的属性数据失败", err);
            }

            return dt;
        }

        /// <summary>
        /// 下载基础数据
        /// </summary>
        /// <param name="sequence">登录序列号</param>
        /// <param name="tableName">表名</param>
        /// <returns></returns>
        public static string DownloadBaseData(string sequence, string tableName)
        {
            // The base data download has no date bound; only the sequence and the table name go to
            // either path.
            bool isSuc = false;
            string result = DownloadBaseDataFromXS(sequence, tableName, out isSuc);
            if (isSuc)
                return result;

            // Both properties are passed through as given, so a null sequence or table name
            // reaches the request unchanged.
            DownloadBaseDataRequest request = new DownloadBaseDataRequest(Domain);
            request.LoginSequence = sequence;
            request.TableName = tableName;
            return request.GetResponse();
        }

        /// <summary>
        /// 使用xs更新基础表数据
        /// </summary>
        /// <param name="sequence">登录序列号</param>
        /// <param name="lastDateTime">上次更新日期</param>
        /// <param name="tableName">需要更新的表名</param>
        /// <param name="isSuc">用于标识该方法是否执行成功</param>
        static string UpdateBaseDataFromXS(string sequence, string tableName, DateTime lastDateTime, out bool isSuc)
        {
            string dataSetXML = string.Empty;
            isSuc = false;
            try
            {
                // Update operations format the date to whole seconds, so any milliseconds in
                // lastDateTime are dropped on both paths.
                dataSetXML = GetService().UpdateBaseData(sequence, tableName, lastDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                isSuc = true;
            }
            catch (Exception err)
            {
                // Same trimming as in DownloadBaseDataFromXS: names longer than four characters
                // lose their first three characters in the log message.
                string errTableName = string.Empty;
                if (!string.IsNullOrEmpty(tableName))
                {
                    if (tableName.Length > 4)
                    {
                        errTableName = tableName.Substring(3);
                    }
                    else
                    {
                        errTableName = tableName;
                    }
                }
                Log.WriteLog("使用xs更新基础表" + errTableName + "数据失败", err);
            }

            return dataSetXML;
        }

        /// <summary>
        /// 更新基础数据
        /// </summary>
        /// <param name="sequence">登录序列号</param>
        /// <param name="lastUpdateTime">上次更新日期</param>
        /// <param name="tableName">需要更新的表名</param>
        public static string UpdateBaseData(string sequence, DateTime lastUpdateTime, string tableName)
        {
            bool isSuc = false;
            // The public method takes (sequence, lastUpdateTime, tableName) but the helper takes
            // (sequence, tableName, lastDateTime), so the arguments are reordered here.
            string result = UpdateBaseDataFromXS(sequence, tableName, lastUpdateTime, out isSuc);
            if (isSuc)
                return result;

            UpdateBaseDataRequest request = new UpdateBaseDataRequest(Domain);
            request.LoginSequence = sequence;
            request.TableName = tableName;
            // The fallback gets the same whole-second text that the SOAP call received, so both
            // paths send the same time.
            request.LastUpdateTime = lastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss");
            return request.GetResponse();
        }

        /// <summary>
        /// 使用xs下载系统类目属性数据
        /// </summary>
        /// <param name="sequence">登录序列号</param>
        /// <param name="prdSortId">类目ID</param>
        /// <param name="isSuc">用于标识该方法是否执行成功</param>
        static string DownloadPropertyByPrdSortIdFromXS(string sequence, int prdSortId, out bool isSuc)
        {
            string dw = string.Empty;
            isSuc = false;
            try
            {
                // The SOAP operation called is DownloadPropertyInfoByPrdSortId, although the
                // public wrapper is named DownloadPropertyByPrdSortId.
                dw = GetService().DownloadPropertyInfoByPrdSortId(sequence, prdSortId);
                isSuc = true;
            }
            catch (Exception err)
            {
                Log.WriteLog("使用xs下载系统类目" + prdSortId + "属性数据失败", err);
            }
            return dw;
        }

        /// <summary>
        /// 下载系统类目属性数据
        /// </summary>
        /// <param name="sequence">登录序列号</param>
        /// <param name="prdSortId">类目ID</param>
        public static string DownloadPropertyByPrdSortId(string sequence, int prdSortId)
        {
            bool isSuc = false;
            string result = DownloadPropertyByPrdSortIdFromXS(sequence, prdSortId, out isSuc);
            if (isSuc)
                return result;

            DownloadPropertyInfoByPrdSortIdRequest request = new DownloadPropertyInfoByPrdSortIdRequest(Domain);
            request.LoginSequence = sequence;
            // The integer id is sent as its decimal text because the request's parameters are
            // strings.
            request.PrdSortId = prdSortId.ToString();
            return request.GetResponse();
        }

        /// <summary>
        /// 使用xs更新系统类目属性数据
        /// </summary>
        /// <param name="sequence">登录序列号</param>
        /// <param name="prdSortId">类目ID</param>
        /// <param name="isSuc">用于标识该方法是否执行成功</param>
        static string UpdatePropertyByPrdSortIdFromXS(string sequence, int prdSortId, DateTime lastUpdateTime, out bool isSuc)
        {
            string dw = string.Empty;
            isSuc = false;
            try
            {
                // The id goes before the formatted time in the SOAP call, while the public method
                // takes the time before the id.
                dw = GetService().UpdatePropertyByPrdSortId(sequence, prdSortId, lastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                isSuc = true;
            }
            catch (Exception err)
            {
                Log.WriteLog("使用xs更新系统类目" + prdSortId + "属性数据失败", err);
            }
            return dw;
        }

        /// <summary>
        /// 更新系统类目属性数据的最后更新时间
        /// </summary>
        /// <param name="sequence">序列</param>
        /// <param name="lastUpdateTime">上次更新时间</param>
        /// <param name="prdSortId">系统类目</param>
        public static string UpdatePropertyByPrdSortId(string sequence, DateTime lastUpdateTime, int prdSortId)
        {
            bool isSuc = false;
            string result = UpdatePropertyByPrdSortIdFromXS(sequence, prdSortId, lastUpdateTime, out isSuc);
            if (isSuc)
                return result;

            // The fallback fills sequence, product category id and the whole-second time, matching
            // the three SOAP arguments.
            UpdatePropertyByPrdSortIdRequest request = new UpdatePropertyByPrdSortIdRequest(Domain);
            request.LoginSequence = sequence;
            request.PrdSortId = prdSortId.ToString();
            request.LastUpdateTime = lastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss");
            return request.GetResponse();
        }

        /// <summary>
        /// 使用xs下载类目属性数据
        /// </summary>
        /// <param name="sequence">登录序列号</param>
        /// <param name="sysSortId">类目ID</param>
        /// <param name="isSuc">用于标识该方法是否执行成功</param>
        static string DownloadPropertyBySysSortIdFromXS(string sequence, int sysSortId, out bool isSuc)
        {
            string dw = string.Empty;
            isSuc = false;
            try
            {
                // Same pattern as the product category download, but keyed by the system category
                // id through DownloadPropertyInfoBySysSortId.
                dw = GetService().DownloadPropertyInfoBySysSortId(sequence, sysSortId);
                isSuc = true;
            }
            catch (Exception err)
            {
                Log.WriteLog("使用xs下载类目" + sysSortId + "属性数据失败", err);
            }
            return dw;
        }

        /// <summary>
        /// 下载类目属性数据
        /// </summary>
        /// <param name="sequence">登录序列号</param>
        /// <param name="sysSortId">类目ID</param>
        public static string DownloadPropertyBySysSortId(string sequence, int sysSortId)
        {
            bool isSuc = false;
            string result = DownloadPropertyBySysSortIdFromXS(sequence, sysSortId, out isSuc);
            if (isSuc)
                return result;

            DownloadPropertyInfoBySysSortIdRequest request = new DownloadPropertyInfoBySysSortIdRequest(Domain);
            request.LoginSequence = sequence;
            request.SysSortId = sysSortId.ToString();
            return request.GetResponse();
        }

        /// <summary>
        /// 使用xs更新类目属性数据
        /// </summary>
        /// <param name="sequence">登录序列号</param>
        /// <param name="sysSortId">类目ID</param>
        /// <param name="isSuc">用于标识该方法是否执行成功</param>
        static string UpdatePropertyBySysSortIdFromXS(string sequence, DateTime lastUpdateTime,int sysSortId, out bool isSuc)
        {
            string dw = string.Empty;
            isSuc = false;
            try
            {
                // This helper receives the time before the id but passes the id before the
                // formatted time to the SOAP operation.
                dw = GetService().UpdatePropertyBySysSortId(sequence, sysSortId,lastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                isSuc = true;
            }
            catch (Exception err)
            {
                Log.WriteLog("使用xs更新类目" + sysSortId + "属性数据失败", err);
            }
            return dw;
        }

        /// <summary>
        /// 更新类目属性数据的最后更新时间
        /// </summary>
        /// <param name="sequence">序列</param>
        /// <param name="lastUpdateTime">上次更新时间</param>
        /// <param name="sysSortId">系统类目</param>
        public static string UpdatePropertyBySysSortId(string sequence,DateTime lastUpdateTime, int sysSortId)
        {
            bool isSuc = false;
            // The public signature and the helper both take (sequence, lastUpdateTime, sysSortId),
            // unlike the PrdSortId variant, whose helper takes the id first.
            string result = UpdatePropertyBySysSortIdFromXS(sequence,lastUpdateTime,sysSortId ,out isSuc);
            if (isSuc)
                return result;

            UpdatePropertyBySysSortIdRequest request = new UpdatePropertyBySysSortIdRequest(Domain);
            request.LoginSequence = sequence;
            request.SysSortId = sysSortId.ToString();
            request.LastUpdateTime = lastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss");
            return request.GetResponse();
        }

        /// <summary>
        /// 使用xs下载属性默认值
        /// </summary>
        /// <param name="sequence">登录序列号</param>
        /// <param name="sysSortId">类目ID</param>
        /// <param name="isSuc">用于标识该方法是否执行成功</param>
        static string DownloadPropertyDefValueBySysSortIdFromXS(string sequence, int sysSortId, out bool isSuc)
        {
            string dw = string.Empty;
            isSuc = false;
            try
            {
                // Default values are downloaded without a date bound: only the sequence and the
                // category id are sent.
                dw = GetService().DownloadPropertyDefValueBySysSortId(sequence, sysSortId);
                isSuc = true;
            }
            catch (Exception err)
            {
                Log.WriteLog("使用xs下载类目" + sysSortId + "属性默认值数据失败", err);
            }
            return dw;
        }

        /// <summary>
        /// 下载属性默认值
        /// </summary>
        /// <param name="sequence">序列</param>
        /// <param name="sysSortId">系统类目ID</param>
        public static string DownloadPropertyDefValueBySysSortId(string sequence, int sysSortId)
        {
            bool isSuc = false;
            string result = DownloadPropertyDefValueBySysSortIdFromXS(sequence,sysSortId, out isSuc);
            if (isSuc)
                return result;

            DownloadPropertyDefValueBySysSortIdRequest request = new DownloadPropertyDefValueBySysSortIdRequest(Domain);
            request.LoginSequence = sequence;
            request.SysSortId = sysSortId.ToString();
            return request.GetResponse();
        }

        /// <summary>
        /// 使用xs更新类目属性默认值的最后更新时间
        /// </summary>
        /// <param name="sequence">序列</param>
        /// <param name="lastDateTime">上次更新时间</param>
        /// <param name="sysSortId">系统类目</param>
        static string UpdatePropertyDefValueBySysSortIdFromXS(string sequence, int sysSortId, DateTime lastDateTime, out bool isSuc)
        {
            string dataSetXML = string.Empty;
            isSuc = false;
            try
            {
                // Same whole-second date format as the other Update operations.
                dataSetXML = GetService().UpdatePropertyDefValueBySysSortId(sequence, sysSortId, lastDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                isSuc = true;
            }
            catch (Exception err)
            {
                Log.WriteLog("使用xs更新类目" + sysSortId + "属性默认值数据失败", err);
            }

            return dataSetXML;
        }

        /// <summary>
        /// 更新类目属性默认值的最后更新时间
        /// </summary>
        /// <param name="sequence">序列</param>
        /// <param name="lastUpdateTime">上次更新时间</param>
        /// <param name="sysSortId">系统类目</param>
        public static string UpdatePropertyDefValueBySysSortId(string sequence, DateTime lastUpdateTime, int sysSortId)
        {
            bool isSuc = false;
            // The public method takes the time before the id, and the helper takes the id before
            // the time.
            string result = UpdatePropertyDefValueBySysSortIdFromXS(sequence, sysSortId, lastUpdateTime, out isSuc);
            if (isSuc)
                return result;

            UpdatePropertyDefValueBySysSortIdRequest request = new UpdatePropertyDefValueBySysSortIdRequest(Domain);
            request.LoginSequence = sequence;
            request.SysSortId = sysSortId.ToString();
            // The fallback gets the same whole-second text as the SOAP call.
            request.LastUpdateTime = lastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss");
            return request.GetResponse();
        }

        /// <summary>
        /// 使用xs下载系类目的关联数据
        /// </summary>
        /// <param name="sequence">登录序列号</param>
        /// <param name="sysSortId">系统类目ID</param>
        /// <param name="isSuc">用于标识该方法是否执行成功</param>
        static string DownloadRelSortIdsBySysSortIdFromXS(string sequence,  int sysSortId, out bool isSuc)
        {
            string dw = string.Empty;
            isSuc = false;
            try
            {
                // The related category ids come back as one string, returned to the caller without
                // parsing.
                dw = GetService().DownloadRelSortIdsBySysSortId(sequence, sysSortId);
                isSuc = true;
            }
            catch (Exception err)
            {
                Log.WriteLog("使用xs下载类目" + sysSortId + "关联数据失败", err);
            }

            return dw;
        }

        /// <summary>
        /// 根据系统类目ID来下载系统类目的关联数据
        /// </summary>
        /// <param name="sequence">会话序列</param>
        /// <param name="sysSortId">系统类目ID</param>
        public static string DownloadRelSortIdsBySysSortId(string sequence,int sysSortId)
        {
            bool isSuc = false;
            string result = DownloadRelSortIdsBySysSortIdFromXS(sequence, sysSortId, out isSuc);
            if (isSuc)
                return result;

            DownloadRelSortIdsBySysSortIdRequest request = new DownloadRelSortIdsBySysSortIdRequest(Domain);
            request.LoginSequence = sequence;
            request.SysSortId = sysSortId.ToString();
            return request.GetResponse();
        }

        /// <summary>
        /// 使用xs更新用户
        /// </summary>
        /// <param name="sequence">序列</param>
        /// <param name="userName">用户名</param>
        /// <param name="userPwd">密码</param>
        /// <param name="realName">真实姓名</param>
        /// <param name="userLevel">会员等级</param>
        /// <param name="usefulLife">有效期</param>
        /// <param name="isDel">是否已删除</param>
        /// <param name="isPub">是否公开删除密码</param>
        /// <param name="isSuc">用于标识该方法是否执行成功</param>
        static string UpdateUserFromXS(string sequence, string userName, string userPwd, string realName, int userLevel, DateTime usefulLife, int isDel, int isPub, out bool isSuc)
        {
            string dt = string.Empty;
            isSuc = false;
            try
            {
                // This SOAP call receives usefulLife as a DateTime and the level and flags as
                // ints, not as formatted text.
                dt = GetService().UpdateUser(sequence, userName, userPwd, realName, userLevel, usefulLife, isDel, isPub);
                isSuc = true;
            }
            catch (Exception err)
            {
                // This message names neither the user nor the sequence.
                Log.WriteLog("更新用户信息失败", err);
            }

            return dt;
        }

        /// <summary>
        /// 更新帐户信息
        /// </summary>
        /// <param name="sequence">序列</param>
        /// <param name="userName">用户名</param>
        /// <param name="userPwd">密码</param>
        /// <param name="realName">真实姓名</param>
        /// <param name="userLevel">会员等级</param>
        /// <param name="usefulLife">有效期</param>
        /// <param name="isDel">是否已删除</param>
        /// <param name="isPub">是否公开删除密码</param>
        public static string UpdateUser(string sequence, string userName, string userPwd, string realName, string userLevel, string usefulLife, string isDel, string isPub)
        {
            bool isSuc = false;
            // The caller's strings are converted with DataConvert to fit the typed SOAP signature,
            // while the fallback below receives the original strings unchanged.
            string result = UpdateUserFromXS(sequence,userName, userPwd, realName, DataConvert.ToInt(userLevel), DataConvert.ToDateTime(usefulLife), DataConvert.ToInt(isDel), DataConvert.ToInt(isPub), out isSuc);
            if (isSuc)
                return result;

            UpdateUserRequest request = new UpdateUserRequest(Domain);
            request.LoginSequence = sequence;
            request.UserName = userName;
            request.UserPwd = userPwd;
            request.RealName = realName;
            request.UserLevel = userLevel;
            request.UsefulLife = usefulLife;
            request.IsDel = isDel;
            request.IsPub = isPub;
            return request.GetResponse();
        }

        /// <summary>
        /// 使用xs上传错误信息
        /// </summary>
        /// <param name="sequence"></param>
        /// <param name="errTime"></param>
        /// <param name="errInfo"></param>
        /// <param name="isSuc"></param>
        static string UpLoadErrInfoFromXS(string sequence, DateTime errTime, string errInfo, out bool isSuc)
        {
            string dt = string.Empty;
            isSuc = false;
            try
            {
                // errTime is sent in whole seconds; errInfo is passed through as given.
                dt = GetService().UpLoadErrInfo(sequence,errTime.ToString("yyyy-MM-dd HH:mm:ss"),errInfo);
                isSuc = true;
            }
            catch (Exception err)
            {
                Log.WriteLog("上传错误信息失败", err);
            }

            return dt;
        }

        /// <summary>
        /// 上传开发平台应用客户端错误信息
        /// </summary>
        public static string UpLoadErrInfoRequest(string sequence,DateTime errTime,string errInfo)
        {
            // Same try-then-fallback flow as the other public methods, applied to error reports.
            bool isSuc = false;
            string result = UpLoadErrInfoFromXS(sequence,errTime, errInfo, out isSuc);
            if (isSuc)
                return result;

            // After new, the name resolves to the request type, not to this method of the same
            // name.
            UpLoadErrInfoRequest request = new UpLoadErrInfoRequest(Domain);
            request.LoginSequence = sequence;
            request.ErrInfo = errInfo;
            request.ErrTime = errTime.ToString("yyyy-MM-dd HH:mm:ss");
            return request.GetResponse();
        }
    }
}
