/*
 * Service contract behind the source step: it keeps gather messages, reading, counting, saving
 * one, saving an Excel-imported batch and deleting by ISBN. It also reads and inserts import
 * default values and clears stored data and the photo folder.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.IService
{
    /// <summary>
    /// 资料来源：要采集的图书和Excel导入的默认值
    /// </summary>
    public interface IChooseSourcesShopService : IServiceBase
    {
        void ClearAllData(bool isNotAllDate);

        void ClearGatheMessage();

        void ClearImDeSaveItem();

        /// <summary>
        /// toolCode is a plain string; the contract does not restrict its values.
        /// </summary>
        void ClearPhotoFolder(string toolCode);

        void DeleteGatherMessage(string isbn);

        IList<Sp_importDefaultValueItem> GetAllImDeValueItem();

        int GetGatherMessageCount();

        IList<Sp_gatherMessage> GetSpGatherMessage();

        void InsertDeImportData(IList<Sp_importDefaultValueItem> listImpDefValueItem);

        void SavaExcelImGatherData(IList<Sp_gatherMessage> listSpGatherMessage);

        void SaveGatheMessage(Sp_gatherMessage spGatherMessage);
    }
}
