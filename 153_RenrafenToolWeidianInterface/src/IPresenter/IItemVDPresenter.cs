using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.Weidian.IPresenter
{
    /// <summary>
    /// 宝贝编辑完成
    /// </summary>
    public delegate void ItemEditCompleteEventHandle(IList<int> modifyItemIdList);

    /// <summary>
    /// 微店宝贝编辑的Presenter接口
    /// </summary>
    public interface IItemVDPresenter : IPresenterBase
    {
        /// <summary>
        /// 宝贝编辑完成
        /// </summary>
        event ItemEditCompleteEventHandle ItemEditComplete;

        /// <summary>
        /// 打开宝贝编辑
        /// </summary>
        void Start(IList<int> itemIdList, int itemId, int shopId);

        /// <summary>
        /// 获取宝贝列表
        /// </summary>
        IList<Sp_item> GetSpItemList();
    }
}
