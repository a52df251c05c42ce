/*
 * Taobao price-rise presenter contract mirroring the Paipai one: selection change, overloaded
 * preview and save over item rows, reset and cancel.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface IPriceRiseTaobaoPresenter : IBatchItemPresenter
    {
        void OnPriceRiseChange(string selectedValue);
        void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string newPrice);
        void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string express, string value);
        void OnBtnResetClick(IList<BatchItemViewEntity> list);
        /// <summary>
        /// Single-string overload; the overload below passes an express and a value instead.
        /// </summary>
        void OnBtnSaveClick(IList<BatchItemViewEntity> list, string newPrice);
        void OnBtnSaveClick(IList<BatchItemViewEntity> list, string express, string value);
        void OnBtnCancelClick();
    }
}
