using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IPresenter
{
    /// <summary>
    /// 选择要转到微店的宝贝（宝贝地址）
    /// </summary>
    public interface IChooseItemPresenter : IPresenterBase
    {
        /// <summary>
        /// 进入选择宝贝页面
        /// </summary>
        void Start();

        /// <summary>
        /// 把宝贝地址（每行一个）加入待下载列表，返回不能识别的地址
        /// </summary>
        IList<string> OnAddItemUrls(IList<string> urls);

        /// <summary>
        /// 从待下载列表中删除
        /// </summary>
        void DeleteWaitDownLoad(string onlineKey);

        /// <summary>
        /// 下一步：保存待下载宝贝并开始下载
        /// </summary>
        bool OnNextStep(IList<Sp_waitDownloadItem> itemList);
    }
}
