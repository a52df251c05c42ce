/*
 * Presenter contract for the slow-shipping setting, with a selection-change callback, two
 * overloads each of preview and save, reset and cancel.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface IShipSlowPaipaiPresenter : IBatchItemPresenter
    {
        void OnShipSlowChange(string selectedValue);
        void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string newPrice);
        /// <summary>
        /// Takes express and value strings rather than the single newPrice of the overload above.
        /// </summary>
        void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string express, string value);
        void OnBtnResetClick(IList<BatchItemViewEntity> list);
        void OnBtnSaveClick(IList<BatchItemViewEntity> list, string newPrice);
        void OnBtnSaveClick(IList<BatchItemViewEntity> list, string express, string value);
        void OnBtnCancelClick();
    }
}
