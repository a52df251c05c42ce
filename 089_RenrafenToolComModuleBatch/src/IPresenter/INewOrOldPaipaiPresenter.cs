/*
 * Presenter contract: preview and save take the item rows plus a name string, reset takes only the
 * rows, and cancel takes nothing.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface INewOrOldPaipaiPresenter : IBatchItemPresenter
    {
        void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string name);
        void OnBtnResetClick(IList<BatchItemViewEntity> list);
        void OnBtnSaveClick(IList<BatchItemViewEntity> list, string name);
        void OnBtnCancelClick();
    }
}
