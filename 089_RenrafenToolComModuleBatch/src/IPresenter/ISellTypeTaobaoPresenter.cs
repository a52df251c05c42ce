/*
 * Taobao sell-type presenter contract with the same shape: name change, preview and save over the
 * item rows, reset and cancel.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface ISellTypeTaobaoPresenter : IBatchItemPresenter
    {
        void OnSellTypeChange(string name);
        void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string name, string priceRise);
        void OnBtnResetClick(IList<BatchItemViewEntity> list);
        /// <summary>
        /// Unlike preview, save also receives a value string between name and priceRise.
        /// </summary>
        void OnBtnSaveClick(IList<BatchItemViewEntity> list, string name, string value, string priceRise);
        void OnBtnCancelClick();
    }
}
