/*
 * Presenter contract for the AmazonItem export. It mirrors the five IExportAmazonDao reads and
 * turns one Sp_item plus its related lists into an AmazonItem row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.BookGather.IPresenter
{
    /// <summary>
    /// 展示器：ExportAmazonPresenter
    /// </summary>
    public interface IExportAmazonPresenter : IPresenterBase
    {
        void Start(UserControl downloadDetailsView);

        /// <summary>
        /// Count is an extra int beside the item data; the five lists have the same types the
        /// per-item reads below return.
        /// </summary>
        AmazonItem CopySpitemInfo(Sp_item Spitem, IList<Sp_pictures> picturesList, IList<Sp_itemContent> itemContentList, IList<Sp_sysSort> sysSortList, IList<Sp_property> propertyList,int Count);

        IList<Sp_item> GetitemList();

        IList<Sp_pictures> GetpicturesList(int itemid);

        IList<Sp_itemContent> GetitemContentList(int itemid);

        IList<Sp_sysSort> GetsysSortList(int itemid);

        IList<Sp_property> GetpropertyList(int itemid);
    }
}
