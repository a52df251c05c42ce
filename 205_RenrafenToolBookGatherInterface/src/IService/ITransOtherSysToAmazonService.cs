/*
 * Service contract for converting downloaded TransDetailItemEntity records into Amazon items
 * through one TransDetail call and two progress events.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.IService
{
    /// <summary>
    /// 转换成亚马逊商品
    /// </summary>
    public interface ITransOtherSysToAmazonService : IServiceBase
    {
        /// <summary>
        /// Subscribe to both events before calling TransDetail; a handler attached later misses
        /// anything already raised.
        /// </summary>
        event ProgressChangedEventHandler progressChangedEventHander;

        event ProgressChangedInitialization progressChangedInitialization;

        /// <summary>
        /// 把下载到的图书转换成亚马逊的商品（在后台线程中进行，事件在界面线程上触发）
        /// </summary>
        void TransDetail(IList<TransDetailItemEntity> transDetailList);
    }
}
