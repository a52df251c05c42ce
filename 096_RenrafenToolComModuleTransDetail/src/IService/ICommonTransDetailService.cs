/*
 * Declares one service contract that takes all of its inputs bundled in a single TransDetailInfo
 * and returns nothing.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;

namespace Renrafen.Tool.ComModule.TransDetail.IService
{
    public interface ICommonTransDetailService:ICommonServiceBase
    {
        /// <summary>
        /// 商品详情界面的可调用的通用调价
        /// </summary>
        /// <param name="transDetailInfo"></param>
        void TransDetail(TransDetailInfo transDetailInfo);
    }
}
