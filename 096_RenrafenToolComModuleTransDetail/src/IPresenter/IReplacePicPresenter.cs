using System.Collections.Generic;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.IPresenter
{
    /// <summary>
    /// Lets the user replace description pictures or restore them.
    /// </summary>
    internal interface IReplacePicPresenter : ICommonPresenterBase, IPresenterBase
    {
        /// <summary>
        /// 展现忽略图片视图
        /// </summary>
        /// <param name="resultList"></param>
        void ShowView(List<ItemPicViewEntity> resultList);
        /// <summary>
        /// 保存图片到淘宝平台,将原图下载到本地后，更新替换过图片的desc信息，并提交到淘宝平台
        /// </summary>
        /// <param name="_currViewEntity"></param>
        /// <returns></returns>
        bool OnSaveItemPic(ItemPicViewEntity _currViewEntity);
        /// <summary>
        /// 点击res.pic.taobaocdn.cm...的链接,还原图片  且仅保存到本地,还原图片不提交给平台，因为有时标题等发生变化，不允许提交
        /// </summary>
        /// <param name="_currViewEntity"></param>
        /// <returns></returns>
        bool OnReturnItemPic(ItemPicViewEntity _currViewEntity);

    }
}
