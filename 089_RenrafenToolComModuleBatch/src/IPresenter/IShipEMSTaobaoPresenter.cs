/*
 * Taobao EMS presenter contract with the same members as the Paipai one: selection change,
 * overloaded preview and save, reset and cancel.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface IShipEMSTaobaoPresenter : IBatchItemPresenter
    {
        void OnShipEMSChange(string selectedValue);
        void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string newPrice);
        void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string express, string value);
        void OnBtnResetClick(IList<BatchItemViewEntity> list);
        /// <summary>
        /// This save overload takes one newPrice string; the next one takes express and value.
        /// </summary>
        void OnBtnSaveClick(IList<BatchItemViewEntity> list, string newPrice);
        void OnBtnSaveClick(IList<BatchItemViewEntity> list, string express, string value);
        void OnBtnCancelClick();
    }
}
