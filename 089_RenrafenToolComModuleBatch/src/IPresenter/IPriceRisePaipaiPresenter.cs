/*
 * Price-rise presenter contract with a selection-change callback, preview and save over the item
 * rows, reset, and cancel.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface IPriceRisePaipaiPresenter : IBatchItemPresenter
    {
        void OnPriceRiseChange(string selectedValue);
        void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string newPrice);
        /// <summary>
        /// This overload takes an express string and a value instead of a single newPrice.
        /// </summary>
        void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string express, string value);
        void OnBtnResetClick(IList<BatchItemViewEntity> list);
        void OnBtnSaveClick(IList<BatchItemViewEntity> list, string newPrice);
        void OnBtnSaveClick(IList<BatchItemViewEntity> list, string express, string value);
        void OnBtnCancelClick();
    }
}
