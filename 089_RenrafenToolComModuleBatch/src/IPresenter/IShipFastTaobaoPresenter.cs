/*
 * Taobao fast-shipping presenter contract: one selection-change callback, paired preview and save
 * overloads over the item rows, plus reset and cancel.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface IShipFastTaobaoPresenter : IBatchItemPresenter
    {
        void OnShipFastChange(string selectedValue);
        void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string newPrice);
        void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string express, string value);
        void OnBtnResetClick(IList<BatchItemViewEntity> list);
        /// <summary>
        /// The save overloads mirror preview: either one newPrice string, or express and value
        /// strings.
        /// </summary>
        void OnBtnSaveClick(IList<BatchItemViewEntity> list, string newPrice);
        void OnBtnSaveClick(IList<BatchItemViewEntity> list, string express, string value);
        void OnBtnCancelClick();
    }
}
