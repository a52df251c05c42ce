using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IService
{
    /// <summary>
    /// 单个商品转换为有赞商品的服务接口（按来源平台命名注册）
    /// </summary>
    public interface IQuaveZaTransDetailService : IServiceBase
    {
        /// <summary>
        /// 把商品转换为目标店铺的有赞商品并保存；成功返回true
        /// </summary>
        bool TransDetail(Sp_item spItem, int shopId);
    }
}
