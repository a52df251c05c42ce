/*
 * Bundles one item's picture records, its detail record and its sales property lists into a single
 * object for upload.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QrCode.ViewEntity
{
    /// <summary>
    /// No constructor sets the three properties, so each stays null until a caller assigns it.
    /// </summary>
    public class UploadDetaiInfo
    {
        /// <summary>
        /// 宝贝图片数据列表
        /// </summary>
        public IList<Sp_pictures> SpPicturesList { get; set; }

        /// <summary>
        /// 宝贝详细数据
        /// </summary>
        public Sp_item SpItem { get; set; }

        /// <summary>
        /// 宝贝销售属性列表
        /// </summary>
        public IList<Sp_sellProperty> SpSellProList { get; set; }
    }
}
