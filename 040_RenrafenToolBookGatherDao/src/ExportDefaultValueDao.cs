/*
 * Reads and clears rows through the Session inherited from CommonBaseDao: export default values by
 * system id, import default values by ISBN, and item rows by id or in full. It can also delete
 * every gather message or every import default value. Each reading method turns a null or empty
 * result into a new empty list, so callers can iterate without a null check. No state is kept
 * between calls.
 */
using System.Collections.Generic;
using Renrafen.DataUtil;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IDao;




namespace Renrafen.Tool.BookGather.Dao
{
    /// <summary>
    /// 商品导出默认值
    /// </summary>
    public class ExportDefaultValueDao : Renrafen.Tool.ComModule.CommOperate.CommonBaseDao, IExportDefaultValueDao
    {
        #region IExportDefaultValueDao 成员

        public IList<Sp_exportDefaultValueItem> GetList(int sysId)
        {
            IList<Sp_exportDefaultValueItem> List = Session.GetEntityListByWhere<Sp_exportDefaultValueItem>(" sysId={0}", sysId);
            if (List == null || List.Count == 0)
            {
                return new List<Sp_exportDefaultValueItem>();
            }
            else
            {
                return List;
            }
        }

        /// <summary>
        /// Returns Sp_item rows, not property rows, whose id equals Itemid.
        /// </summary>
        public IList<Sp_item> GetPropertyList(int Itemid)
        {
                        IList<Sp_item> List = Session.GetEntityListByWhere<Sp_item>(" id={0} ", Itemid);
            if (List == null || List.Count == 0)
            {
                return new List<Sp_item>();
            }
            else
            {
                return List;
            }
        }

        /// <summary>
        /// Overloads GetList by parameter type: a string reads import default values for that ISBN,
        /// not export values.
        /// </summary>
        public IList<Sp_importDefaultValueItem> GetList(string ISBN)
        {
            IList<Sp_importDefaultValueItem> List = Session.GetEntityListByWhere<Sp_importDefaultValueItem>(" ISBN={0} ", ISBN);
            if (List == null || List.Count == 0)
            {
                return new List<Sp_importDefaultValueItem>();
            }
            else
            {
                return List;
            }
        }

        public void ClearList()
        {
            // The 1=1 condition matches every row, so all gather messages are deleted with no
            // filter.
            Session.DeleteByWhere<Sp_gatherMessage>("1=1 ");
        }

        public void ClearImportList()
        {
            // The same unfiltered delete, applied to the import default values that
            // GetList(string) reads.
            Session.DeleteByWhere<Sp_importDefaultValueItem>("1=1 ");
        }

        public IList<Sp_item> SpitemList()
        {
            IList<Sp_item> List = Session.GetEntityListByWhere<Sp_item>(" 1=1 ");
            if (List == null || List.Count == 0)
            {
                return new List<Sp_item>();
            }
            else
            {
                return List;
            }
        }
        #endregion
    }
}
