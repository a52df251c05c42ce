/*
 * Presenter contract for duplicate-listing check results: Start takes the rows to show,
 * OnModifyItem takes an id list, one item id and a shop id for editing, and NextStep receives the
 * chosen handling per item and shop item.
 */
using System.Collections.Generic;
using Renrafen.Tool.QuaveZa.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IPresenter
{
    /// <summary>
    /// 重复铺货检测结果
    /// </summary>
    public interface IQuaveZaCheckItemResultPresenter : IPresenterBase
    {
        void Start(IList<QuaveZaCheckItemResultViewEntity> quaveZaCheckItemResultList);

        void OnModifyItem(IList<int> itemIdList, int itemId, int shopId);

        /// <summary>
        /// 按每个商品的处理方式（商品id → 店铺商品编号 → 处理方式）生成上传任务并上传
        /// </summary>
        void NextStep(Dictionary<int, Dictionary<int, string>> sourceItemIdAndShopItemIdCheckItemResult);

        void OnBeforeStep();

        int GetSpItemCount();
    }
}
