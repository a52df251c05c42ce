/*
 * Data-access contract for stored default values, built on ICommonDaoBase rather than IDaoBase. It
 * reads export defaults by sysId and imported defaults by ISBN, clears either set, and lists
 * Sp_item rows.
 */
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.BookGather.IDao
{
    /// <summary>
    /// 数据访问：ExportDefaultValueDao
    /// </summary>
    public interface IExportDefaultValueDao : ICommonDaoBase
    {
        IList<Sp_exportDefaultValueItem> GetList(int sysId);

        IList<Sp_item> GetPropertyList(int Itemid);

        /// <summary>
        /// Overloads GetList: an int argument reads export defaults and a string reads import
        /// defaults, so the argument's type picks the table.
        /// </summary>
        IList<Sp_importDefaultValueItem> GetList(string ISBN);

        void ClearList();

        void ClearImportList();

        IList<Sp_item> SpitemList();
    }
}
