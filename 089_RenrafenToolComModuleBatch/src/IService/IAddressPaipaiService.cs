/*
 * Address service contract extending ICommonServiceBase: returns view rows for item ids and saves
 * rows together with province and city Sys_sysAddress records.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    interface IAddressPaipaiService:ICommonServiceBase
    {
        IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds);
        void Save(IList<BatchItemViewEntity> list, Sys_sysAddress provinceAddress, Sys_sysAddress cityAddress);
    }
}
