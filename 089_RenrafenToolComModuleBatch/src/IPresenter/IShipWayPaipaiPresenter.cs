/*
 * Shipping-way presenter contract: a way-change callback, preview and save over the item rows,
 * reset, cancel and a help-link click.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface IShipWayPaipaiPresenter : IBatchItemPresenter
    {
        void OnShipWayChange(string shipWayName);
        void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string shipWayName, string shipSlow, string shipFast, string shipEMS, int shipTplId);
        void OnBtnResetClick(IList<BatchItemViewEntity> list);
        /// <summary>
        /// Save takes shipTplId as a string, not the int that preview takes, and adds shipWay and
        /// shipTpl.
        /// </summary>
        void OnBtnSaveClick(IList<BatchItemViewEntity> list, string shipWay, string shipWayName, string shipSlow, string shipFast, string shipEMS, string shipTplId, string shipTpl);
        void OnBtnCancelClick();
        void OnLinkBtnHelpClick();
    }
}
