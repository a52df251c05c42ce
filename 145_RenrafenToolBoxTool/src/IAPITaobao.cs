using System;
using Top.Api;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// Groups the Taobao TOP calls by area; TaobaoTime is the platform's current time.
    /// </summary>
    public interface IAPITaobao
    {
        IAPITaobaoItem Item { get; set; }

        IAPITaobaoPicture Picture { get; set; }

        IAPITaobaoTrade Trade { get; set; }

        IAPITaobaoUser User { get; set; }

        IAPITaobaoWuliu Wuliu { get; set; }

        Top.Api.Response.ShopGetResponse GetShop(Top.Api.Request.ShopGetRequest request);

        DateTime TaobaoTime { get; }
    }
}
