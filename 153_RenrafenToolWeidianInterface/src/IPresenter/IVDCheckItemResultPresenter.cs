using Renrafen.Tool.Weidian.ViewEntity;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IPresenter
{
    /// <summary>
    /// 宝贝检查结果步骤的Presenter接口
    /// </summary>
    public interface IVDCheckItemResultPresenter : IPresenterBase
    {
        /// <summary>
        /// 显示检查结果
        /// </summary>
        void Start(IList<VDCheckItemResultViewEntity> vdCheckItemResultList);

        /// <summary>
        /// 编辑商品
        /// </summary>
        void OnModifyItem(IList<int> itemIdList, int itemId, int shopId);

        /// <summary>
        /// 下一步：按检查结果（来源宝贝编号 → 店铺宝贝编号与处理方式）上传
        /// </summary>
        void NextStep(Dictionary<int, Dictionary<int, string>> sourceItemIdAndShopItemIdCheckItemResult);
    }
}
