/*
 * Declares a progress presenter started with a photo path, three bool flags and an
 * AddWaterMarkEntity, and stopped through OnStop.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Commom;

namespace Renrafen.Tool.ComModule.CommOperate.IPresenter
{
    /// <summary>
    /// 批量下载图片进度Presenter接口
    /// </summary>
    public interface IDownPicProgressPresenter : ICommonPresenterBase
    {
        void OnStop();

        void Start(string photoPath, bool isFangBaohu, bool isPicAddWater, AddWaterMarkEntity addWaterMarkEntity, bool isProtectPic);
    }
}
