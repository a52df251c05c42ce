/*
 * Holds the process-wide application key and secret for the open API, which APIAlibaba reads each
 * time it builds a client.
 */
namespace Renrafen.ToolBox.Business.Presenter.ToolServer.Alibaba
{
    internal static class AlibabaAppInfo
    {
        /// <summary>
        /// 应用唯一标识
        /// </summary>
        internal static string AliAppKey
        {
            get;
            set;
        }



        /// <summary>
        /// 秘钥
        /// </summary>
        internal static string AliSeckey
        {
            get;
            set;
        }

       
    }
}
