/*
 * Maps product-state ids to ProductStateEnum values, to their enum member names and to Chinese
 * display names. The object and int overloads all end in GetProductState(int), which scans the
 * enum's defined values. An id that matches none of them falls back to InStore, so key and name
 * lookups do not fail on unknown ids.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Commom;
namespace Renrafen.Tool.ComModule.Import.ViewEntity
{
    /// <summary>
    /// 商品状态到中文名称的转换器
    /// </summary>
    public class ProductStateGetter
    {
        /// <summary>
        /// 根据商品状态ID获取商品状态枚举
        /// </summary>
        /// <param name="stateId"></param>
        /// <returns></returns>
        public static ProductStateEnum GetProductState(int stateId)
        {
            var arr = System.Enum.GetValues(typeof(ProductStateEnum));
            foreach (ProductStateEnum one in arr)
            {
                if (stateId == (int)one)
                {
                    return one;
                }
            }
            // Unmatched ids, such as 999 or a negative number, return InStore rather than an
            // error. Callers therefore cannot tell an unknown id apart from a real InStore id.
            return ProductStateEnum.InStore;
        }

        /// <summary>
        /// 根据商品状态ID获取商品状态枚举
        /// </summary>
        /// <param name="stateId"></param>
        /// <returns></returns>
        public static ProductStateEnum GetProductState(object stateId)
        {
            // DataConvert.ToInt does the conversion. Whatever int it returns for null or
            // non-numeric input then goes through the same InStore fallback.
            int id = CommonUtil.DataConvert.ToInt(stateId);
            return GetProductState(id);
        }

        public static string GetProductStateKey(object stateId)
        {
            int id = CommonUtil.DataConvert.ToInt(stateId);
            // ToString gives the enum member name, for example "InStore" for an unknown id.
            return GetProductState(id).ToString();
        }

        public static string GetProductStateKey(int stateId)
        {
            return GetProductState(stateId).ToString();
        }

        /// <summary>
        /// 根据商品状态枚举 获取商品状态中文名称
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public static string GetProudctStateName(ProductStateEnum state)
        {
            // A state with no case in the switch returns this empty string.
            string stateText = string.Empty;
            switch (state)
            {
                case ProductStateEnum.All:
                    stateText = "在线商品";
                    break;
                case ProductStateEnum.OnSell:
                    stateText = "在售商品";
                    break;
                case ProductStateEnum.InStore:
                    stateText = "库存商品";
                    break;
                case ProductStateEnum.HasSell:
                    stateText = "售完商品";
                    break;
                case ProductStateEnum.HasQuestion:
                    stateText = "违规商品";
                    break;
                case ProductStateEnum.History:
                    stateText = "历史商品";
                    break;
                case ProductStateEnum.NewPub:
                    stateText = "待上传新商品";
                    break;
            }
            return stateText;
        }
    }
}
