using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.ItemCheck.IService
{
    /// <summary>
    /// 商品淘宝验证 Service
    /// </summary>
    public interface ICheckTaobaoService : ICommonServiceBase
    {        
        /// <summary>
        /// 商品淘宝验证。
        /// </summary>
        /// <param name="itemId"></param>
        ValidatorMessage<ValidatorTaobaoEnum> CheckItemTaobao(int itemId);
    }
}
