/*
 * Declares a service that is started with item ids and a string dictionary and stopped through
 * Stop. InExc tells whether it is processing, and the service exposes ProgressChanged and
 * DownCompleted events.
 */
using System.Collections.Generic;

using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IService
{
    /// <summary>
    /// Handler shape for DownCompleted here and in IPicHandleService and IPicWaterMarkUcService. It
    /// carries two int counts and a weiboIsFull bool.
    /// </summary>
    public delegate void DownCompletedEventHandler(int successCount, int failureCount,bool weiboIsFull);
    public interface IIsUseShortUrlService : ICommonServiceBase
    {

        event ProgressWaterChangedEventHandler ProgressChanged;

        event DownCompletedEventHandler DownCompleted;

        /// <summary>
        /// 停止处理
        /// </summary>
        void Stop();

        /// <summary>
        /// 是否正在处理
        /// </summary>
        bool InExc { get; }

        /// <summary>
        /// 验证用户名和密码
        /// </summary>
        /// <param name="weiboUsername">用户名</param>
        /// <param name="weiboToken">token</param>
        /// <returns>是否验证成功</returns>
        bool VerifyUserNameAndToken(string weiboUsername, string weiboToken);
        /// <summary>
        /// 开始处理
        /// </summary>
        /// <param name="exportItemList">item表的id列表值</param>
        /// <param name="userLoginWeiboInfoList">key:样式id，value:appkey|username|password|token</param>
        void Start(List<int> exportItemList, IDictionary<string, string> userLoginWeiboInfoList);
    }
}
