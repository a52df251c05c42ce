using System.Collections.Generic;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    /// <summary>
    /// 商品表单Presenter
    /// </summary>
    public interface IItemFormPresenter : ICommonPresenterBase
    {
        /// <summary>
        ///  商品编辑事件.
        /// </summary>
        event ItemEditCompleteEventHandle ItemEditComplete;

        /// <summary>
        /// 修改商品集.
        /// </summary>
        /// <param name="itemIdList">商品标识.</param>
        /// <param name="itemErrMsgDic">Errmsg</param>
        /// <param name="selectItemId">只读控件</param>
        void ModifyItemList(IList<int> itemIdList, Dictionary<int, string> itemErrMsgDic,int selectItemId);

        /// <summary>
        /// 修改商品.
        /// </summary>
        /// <param name="itemId">商品标识.</param>
        void ModifyItem(int itemId);

        /// <summary>
        /// 创建商品.
        /// </summary>
        /// <param name="shopId">商铺标识.</param>
        void CreateItem(int shopId);

        /// <summary>
        /// 保存商品.
        /// </summary>
        /// <param name="moveNext">保存后是否向下一个商品移动.</param>
        void OnSaveItem(bool moveNext);

        /// <summary>
        /// 商品编辑关闭.
        /// </summary>
        void OnClose();

        /// <summary>
        /// 商品编辑下一个.
        /// </summary>
        void OnViewNext();

        /// <summary>
        /// 商品编辑上一个.
        /// </summary>
        void OnViewLast();

        /// <summary>
        /// 切换下方的会话窗体tab
        /// </summary>
        /// <param name="tabPageType">Tab类型.</param>
        void ShowTab(TabPageTypeEnum tabPageType);
    }
}
