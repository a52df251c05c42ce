using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.ItemCheck.IService
{
    /// <summary>
    /// 阿里商品一起发验证 Service
    /// </summary>
    public interface ICheckAlibabaService : ICommonServiceBase
    {
        /// <summary>
        /// 商品阿里验证。
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        ValidatorMessage<ValidatorAlibabaEnum> CheckItemAlibaba(int itemId);
    }
}
