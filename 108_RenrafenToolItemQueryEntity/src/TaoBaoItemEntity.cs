/*
 * Plain auto-property record holding a Boolean Success flag, an Error message, and item fields
 * that are all strings, SoldQuantity included.
 */
using System;

namespace Renrafen.Tool.ItemQuery.Entity
{
    public class TaoBaoItemEntity
    {
        public Boolean Success { set; get; }
        public String Error { set; get; }
        public String NumIid { set; get; }
        public String Title { set; get; }
        public String DelistTime { set; get; }
        public String SoldQuantity { set; get; }
    }
}
