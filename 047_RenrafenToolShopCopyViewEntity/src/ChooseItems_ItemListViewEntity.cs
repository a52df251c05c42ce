/*
 * Carries an item name, shop sort id and integer item state, plus a list of Sp_waitDownloadItem
 * records, as a ViewEntityBase subclass.
 */
using System.Collections.Generic;

using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ShopCopy.ViewEntity
{
    public class ChooseItems_ItemListViewEntity:ViewEntityBase
    {
      public string ItemName { get; set; }
      public int   ShopSortId  { get; set; }
      public int ItemState { get; set; }

        
      /// <summary>
      /// Stays null until a caller assigns it, because nothing here creates the list.
      /// </summary>
      public IList<Renrafen.Tool.ComModule.DbEntity.Sp_waitDownloadItem>  Sp_waitDownloadItemList{get;set;}
    }
}
