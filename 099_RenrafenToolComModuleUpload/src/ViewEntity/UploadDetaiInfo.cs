/*
 * Bundles one item's upload data: the item, its content, its system category, its pictures and its
 * sale properties, carried together as a single object.
 */
namespace Renrafen.Tool.ComModule.Upload.ViewEntity
{
    using Renrafen.Tool.ComModule.DbEntity;
    using System.Collections.Generic;

    public class UploadDetaiInfo
    {
        public NewUploadSpItem SpItem { get; set; }

        public Renrafen.Tool.ComModule.DbEntity.Sp_itemContent ItemContent { get; set; }

        public Renrafen.Tool.ComModule.DbEntity.Sp_sysSort SysSort { get; set; }

        public IList<Renrafen.Tool.ComModule.DbEntity.Sp_pictures> SpPicturesList { get; set; }

        public IList<Renrafen.Tool.ComModule.DbEntity.Sp_sellProperty> SpSellProList { get; set; }
    }
}
