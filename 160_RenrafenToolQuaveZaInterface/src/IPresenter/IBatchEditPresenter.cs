/*
 * Presenter contract for batch editing: ShowBatchEditView opens the editor for the field named by
 * batchEditName, OnSaveChange and OnSaveChangeSellPro save edited items and sale properties, and
 * NewCheckIntegrity takes items to recheck.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IPresenter
{
    /// <summary>
    /// 批量修改名称、价格、库存、运费、限购
    /// </summary>
    public interface IBatchEditPresenter : IPresenterBase
    {
        /// <summary>
        /// batchEditName：名称、价格、库存、运费、限购
        /// </summary>
        void ShowBatchEditView(IList<Sp_item> SpitemList, string batchEditName);

        void OnSaveChange(IList<Sp_item> SpitemList);

        IList<Sp_sellProperty> GetSpsellPropertyList(int itemId);

        void OnSaveChangeSellPro(IList<Sp_sellProperty> Sp_sellProperty);

        void NewCheckIntegrity(IList<Sp_item> SpitemList);
    }
}
