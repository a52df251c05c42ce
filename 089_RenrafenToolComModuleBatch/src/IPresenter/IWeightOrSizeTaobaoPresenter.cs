/*
 * Weight-or-size presenter contract: cancel, reset over the item rows, and preview and save that
 * take a decimal weight and a size string.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface IWeightOrSizeTaobaoPresenter : IBatchItemPresenter
    {
        void OnBtnCancelClick();
        void OnBtnResetClick(IList<BatchItemViewEntity> list);
        void OnBtnPreviewClick(IList<BatchItemViewEntity> list, decimal itemWeight, string itemSize);
        /// <summary>
        /// Works on raw item ids and one edit value rather than on view rows.
        /// </summary>
        void BatchItem(IList<int> itemIds, string editValue);
        void OnBtnSaveClick(IList<BatchItemViewEntity> list, decimal itemWeight, string itemSize);
    }
}
