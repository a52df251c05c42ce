/*
 * Holds the service base address, a goods-details page address and endpoint names as public static
 * strings that any code can read or reassign.
 */
namespace Renrafen.Tool.SupplyOfGoods.Common
{
    public static class ApiRequestUrl
    {
        public static string RequestUrl = "http://api.supply.example/";

        public static string GoodDetilsUrl = "http://www.supply.example/good/details/";

        /// <summary>
        /// The endpoint names have no leading slash, and the base address ends with one.
        /// </summary>
        public static string SearchGoodsPage = "search";

        public static string SearchGoods = "searchByIds";

        public static string SearchGood = "searchById";

        public static string SearchShop = "SearchShop";

        public static string SearchClassAll = "SearchClassAll";
    }
}
