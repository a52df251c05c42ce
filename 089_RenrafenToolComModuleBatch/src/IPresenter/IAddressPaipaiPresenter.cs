/*
 * Presenter for the Paipai address batch edit. The address tree reports its choice as a province
 * and a city Sys_sysAddress, while preview and save receive the address as plain text with the
 * BatchItemViewEntity rows, and reset receives only the rows.
 */
using System.Collections.Generic;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface IAddressPaipaiPresenter : IBatchItemPresenter
    {
        void OnBtnChooseClick();
        void OnBtnOKClickForAddressTreeView(Renrafen.ToolBox.DbEntity.Sys_sysAddress provinceAddress, Renrafen.ToolBox.DbEntity.Sys_sysAddress cityAddress);
        void OnBtnCloseClickForAddressTreeView();
        void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string address);
        void OnBtnResetClick(IList<BatchItemViewEntity> list);
        void OnBtnSaveClick(IList<BatchItemViewEntity> list, string address);
        void OnBtnCancelClick();
    }
}
