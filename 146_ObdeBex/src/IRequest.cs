using System.Collections.Generic;

namespace ObdeBex
{
    /// <summary>
    /// 请求接口
    /// </summary>
    /// <typeparam name="T">对应的响应类型</typeparam>
    public interface IRequest<T> where T : MResponse
    {
        /// <summary>
        /// API名称，如 kdt.items.onsale.get
        /// </summary>
        string GetApiName();

        /// <summary>
        /// API版本号
        /// </summary>
        string GetApiVsersion();

        /// <summary>
        /// 业务参数（不含系统参数和签名）
        /// </summary>
        IDictionary<string, string> GetBusinessParams();

        /// <summary>
        /// 发送前校验参数
        /// </summary>
        void Validate();
    }

    /// <summary>
    /// 上传文件的请求接口
    /// </summary>
    public interface IUploadRequest<T> : IRequest<T> where T : MResponse
    {
        /// <summary>
        /// 文件参数：参数名对应一个或多个文件
        /// </summary>
        IDictionary<string, IList<FileItem>> GetFileParameters();
    }
}
