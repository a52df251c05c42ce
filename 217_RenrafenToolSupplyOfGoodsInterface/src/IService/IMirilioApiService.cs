/*
 * Service contract for the Mirilio supply platform. It covers a generic form-post request that
 * returns JSON text, fetching a good's details converted to a Taobao item, saving such details
 * with an int result, and clearing everything with ClearAll.
 */
using System.Collections.Generic;
using Renrafen.Tool.SupplyOfGoods.DbEntity;
using Renrafen.Tool.SupplyOfGoods.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SupplyOfGoods.IService
{
    /// <summary>
    /// 货源平台（Mirilio）接口
    /// </summary>
    public interface IMirilioApiService : IServiceBase
    {
        /// <summary>
        /// 请求接口 url + controller + "/" + action，参数以表单提交，返回应答的JSON文本
        /// </summary>
        string RequestData(string url, string controller, string action, Dictionary<string, string> param);

        /// <summary>
        /// 取得货源商品的详情，转为淘宝商品
        /// </summary>
        ItemDetailTaobaoViewEntity GetTaobaoDetails(GoodView goodView);

        int SaveItemDetail(ItemDetailTaobaoViewEntity viewEntity);

        void ClearAll();
    }
}
