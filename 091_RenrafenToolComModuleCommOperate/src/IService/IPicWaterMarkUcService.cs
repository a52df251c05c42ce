/*
 * Declares a picture download service started by StartDownPhoto. It takes an item id list plus the
 * same path, flags and watermark entity as IDownPicProgressPresenter.Start. It is stopped through
 * Stop and exposes InExc and the shared progress and completion events.
 */
using System.Collections.Generic;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Commom;

namespace Renrafen.Tool.ComModule.CommOperate.IService
{
    /// <summary>
    /// 图片批量下载(含图片水印等功能)Service接口
    /// </summary>
    public interface IPicWaterMarkUcService : ICommonServiceBase
    {
        event ProgressWaterChangedEventHandler ProgressChanged;

        event DownCompletedEventHandler DownCompleted;


        /// <summary>
        /// 开始批量下载图片
        /// </summary>
        /// <param name="exportItemList">宝贝itemId列表</param>
        /// <param name="photoPath">下载图片路径</param>
        void StartDownPhoto(List<int> exportItemList, string photoPath, bool isFangBaohu, bool isPicAddWater, AddWaterMarkEntity addWaterMarkEntity, bool isProtectPic);

        /// <summary>
        /// 停止处理
        /// </summary>
        void Stop();

        /// <summary>
        /// Read-only, matching InExc on IIsUseShortUrlService.
        /// </summary>
        bool InExc { get; }

        /// <summary>
        /// 根据Code获取token
        /// </summary>
        /// <returns></returns>
        string GetTokenToCode(string code);
    }
}
