/*
 * Presenter contract with a single save callback that receives the target AlibabaViewEntity list.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface INumsAlibabaPresenter : IBatchItemPresenter
    {
        void OnSave(IList<AlibabaViewEntity> targetViewEntityList);
    }
}
