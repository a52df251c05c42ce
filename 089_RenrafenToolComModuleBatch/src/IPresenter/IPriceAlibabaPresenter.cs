/*
 * Presenter contract exposing only a save callback, which receives a list of AlibabaViewEntity
 * targets.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    interface IPriceAlibabaPresenter : IBatchItemPresenter
    {
        void OnSave(IList<AlibabaViewEntity> targetViewEntityList);
    }
}
