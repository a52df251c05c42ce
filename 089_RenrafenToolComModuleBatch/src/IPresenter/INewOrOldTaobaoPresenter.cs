/*
 * Taobao counterpart with identical signatures: preview and save pass the rows and a name, reset
 * passes the rows, and cancel passes nothing.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface INewOrOldTaobaoPresenter : IBatchItemPresenter
    {
        void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string name);
        void OnBtnResetClick(IList<BatchItemViewEntity> list);
        void OnBtnSaveClick(IList<BatchItemViewEntity> list, string name);
        void OnBtnCancelClick();
    }
}
