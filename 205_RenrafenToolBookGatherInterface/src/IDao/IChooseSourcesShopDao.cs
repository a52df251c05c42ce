/*
 * Data-access contract behind the source-choosing step. It stores the books to gather as
 * Sp_gatherMessage rows, one at a time or in a batch, and can count them, delete by ISBN or clear
 * them. It also keeps and reads the imported default-value rows and clears working data.
 */
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.BookGather.IDao
{
    /// <summary>
    /// 数据访问：ChooseSourcesShopDao
    /// </summary>
    public interface IChooseSourcesShopDao : IDaoBase
    {
        void ClearAllData(bool isNotAllDate);

        void ClearUserOpeData();

        void SaveGatheMessage(Sp_gatherMessage spGatherMessage);

        void ClearGatheMessage();

        int GetGatherMessageCount();

        void DeleteGatherMessage(string isbn);

        IList<Sp_gatherMessage> GetSpGatherMessage();

        void InsertSpImpDefaultValueItem(IList<Sp_importDefaultValueItem> listImpDefValueItem);

        void BatchInsertGatherMessage(IList<Sp_gatherMessage> listSpGaMessage);

        void ClearSpImpDeValueItem();

        IList<Sp_importDefaultValueItem> GetAllSpImDeValueItem();
    }
}
