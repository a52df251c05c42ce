/*
 * Taobao shipping-way presenter contract with the same members: way change, preview, reset, save,
 * cancel and a help-link callback.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface IShipWayTaobaoPresenter : IBatchItemPresenter
    {
        void OnShipWayChange(string shipWayName);
        void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string shipWayName, string shipSlow, string shipFast, string shipEMS, int shipTplId);
        void OnBtnResetClick(IList<BatchItemViewEntity> list);
        /// <summary>
        /// Beyond the arguments of preview, save adds shipWay and shipTpl, and passes shipTplId as
        /// a string instead of an int.
        /// </summary>
        void OnBtnSaveClick(IList<BatchItemViewEntity> list, string shipWay, string shipWayName, string shipSlow, string shipFast, string shipEMS, string shipTplId, string shipTpl);
        void OnBtnCancelClick();
        void OnLinkBtnHelpClick();
    }
}
