using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.ItemCheck.IService
{
    /// <summary>
    /// 拍拍商品验证 Service
    /// </summary>
    public interface ICheckPaipaiService : ICommonServiceBase
    {
        /// <summary>
        /// 商品拍拍验证。
        /// </summary>
        /// <param name="itemId"></param>
        ValidatorMessage<ValidatorPaipaiEnum> CheckItemPaipai(int itemId);

    }
}
