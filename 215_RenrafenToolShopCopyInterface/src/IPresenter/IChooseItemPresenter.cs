using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ShopCopy.IPresenter
{
    /// <summary>
    /// 第二步：选择来源店铺中要复制的商品
    /// </summary>
    public interface IChooseItemPresenter : IPresenterBase
    {
        /// <summary>
        /// 显示已取得的来源店铺商品列表
        /// </summary>
        void Start();

        /// <summary>
        /// 取得来源店铺的商品并显示
        /// </summary>
        void Start(int sysId, string nick, bool isTmall, string homePageUrl);

        /// <summary>
        /// 下一步：下载所选商品的详情
        /// </summary>
        void OnNextStep(IList<Sp_waitDownloadItem> waitDownloadItemList);

        /// <summary>
        /// 重新开始
        /// </summary>
        void OnRestart();
    }
}
