/*
 * Passes a batch edit of item ids and a value to the IXnspPaipaiService, then raises SaveEnd with
 * BatchEdit_IsXn_Paipai so listeners can react once saving is done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IPresenter;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    class XnspPaipaiPresenter:CommonBasePresenter,IBatchItemPresenter
    {
        private IXnspPaipaiService _xnspPaipaiService = null;

        public XnspPaipaiPresenter(IXnspPaipaiService xnspPaipaiService)
        {
            this._xnspPaipaiService = xnspPaipaiService;
            this.RegisterService(this._xnspPaipaiService);
        }

        #region IBatchItemPresenter 成员

        public event SaveEndEventHandle SaveEnd;

        public void BatchItem(IList<int> itemIds, string editValue)
        {
            // A null or empty id list skips both the save and the event; editValue is not checked
            // here.
            if (itemIds == null || itemIds.Count <= 0)
            {
                return;
            }
            this._xnspPaipaiService.Save(itemIds, editValue);
            // If Save throws, this point is not reached and SaveEnd is not raised.
            if (this.SaveEnd != null)
            {
                this.SaveEnd(BatchEditTypeEnum.BatchEdit_IsXn_Paipai);
            }
        }

        #endregion
    }
}
