/*
 * Carries the display fields of one transferred product row: ids, photo, name, price, quantity,
 * code, shop categories, integrity flag and show URL.
 */
namespace Renrafen.Tool.QuaveZa.ViewEntity
{
    public class QuaveZaTransDetailItemViewEntity
    {
        public int ItemId { get; set; }
        public string Photo { get; set; }
        public string ItemName { get; set; }
        /// <summary>
        /// Price and Num are kept as strings, so no numeric parsing or range check happens here.
        /// </summary>
        public string Price { get; set; }
        public string Num { get; set; }
        public string Code { get; set; }
        public string ShopSortNames { get; set; }
        public bool Integrity { get; set; }
        public string ModifyName { get; set; }

        public string DeleteName { get; set; }

        public int SysId { get; set; }

        public int ShopId { get; set; }

        public string Modifyinfo { get; set; }

        /// <summary>
        /// 商品地址
        /// </summary>
        public string ShowUrl { get; set; }
    }
}
