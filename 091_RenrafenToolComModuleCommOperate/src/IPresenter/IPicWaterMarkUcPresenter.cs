/*
 * Declares the watermark step presenter. It offers navigation, a bool check and a default
 * watermark path. It has three OnNext overloads and a Weibo start entry, plus helpers that verify
 * credentials or turn a code into a token string.
 */
using System.Collections.Generic;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Commom;

namespace Renrafen.Tool.ComModule.CommOperate.IPresenter
{
    /// <summary>
    /// 图片加水印接口Persenter
    /// </summary>
    public interface IPicWaterMarkUcPresenter : ICommonPresenterBase
    {
        void Start();

        void OnRestart();

        void OnBeforeStep();

        /// <summary>
        /// Takes the same arguments as IDownPicProgressPresenter.Start, preceded by an
        /// isDownLoadPic flag.
        /// </summary>
        void OnNext(bool isDownLoadPic, string photoPath, bool isFangBaohu, bool isPicAddWater, AddWaterMarkEntity addWaterMarkEntity, bool isProtectPic);

        bool NeedOrderHighVer();

        string GetDefaultWaterPath();

        /// <summary>
        /// 验证用户名和密码
        /// </summary>
        /// <param name="weiboUsername">用户名</param>
        /// <param name="weiboPassword">密码</param>
        /// <returns>是否验证成功</returns>
        bool VerifyUserNameAndToken(string weiboUsername, string weiboPassword);

        /// <summary>
        /// 下一步
        /// </summary>
        /// <param name="userLoginWeiboInfoList"></param>
        void OnNext(IDictionary<string, string> userLoginWeiboInfoList);

        string GetUserTokenFromCode(string code);

        void OnNext();

        void StartFromWeibo();
    }
}
