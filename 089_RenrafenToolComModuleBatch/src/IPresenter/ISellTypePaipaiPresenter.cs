/*
 * Sell-type presenter contract: a name-change callback, preview and save over the item rows, reset
 * and cancel.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface ISellTypePaipaiPresenter : IBatchItemPresenter
    {
        void OnSellTypeChange(string name);
        void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string name, string priceRise);
        void OnBtnResetClick(IList<BatchItemViewEntity> list);
        /// <summary>
        /// Save takes an extra value string that preview does not.
        /// </summary>
        void OnBtnSaveClick(IList<BatchItemViewEntity> list, string name, string value, string priceRise);
        void OnBtnCancelClick();
    }
}
