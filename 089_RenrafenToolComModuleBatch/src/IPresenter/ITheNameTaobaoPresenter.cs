/*
 * Declares the presenter contract for the Taobao automatic-rename page. It covers building preview
 * entities for the chosen item IDs, showing the page and returning the user's dialog result, and
 * saving edited items, with an overload that also saves Alibaba items under a system ID.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// 淘宝：自动改名（为他人留名）的presenter
    /// </summary>
    public interface ITheNameTaobaoPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 根据选择的产品显示名称优化页面
        /// </summary>
        IList<BatchItemViewEntity> OptimizationName(List<int> itemIdList);

        /// <summary>
        /// 展示产品命名优化页面
        /// </summary>
        DialogResult Start(List<int> itemIdList, int sysId);

        void SaveChange(IList<Sp_item> itemList);

        void SaveChange(IList<Sp_item> itemList, IList<Sp_alibabaItem> alibabaItem, int sysId);
    }
}
