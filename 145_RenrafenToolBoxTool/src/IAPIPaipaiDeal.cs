using System;
using Open.Paipai.Response;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// Order calls. Each takes the platform request plus the local shop id, which picks the shop's
    /// credentials.
    /// </summary>
    public interface IAPIPaipaiDeal
    {
        #region===订单操作===

        ///<summary>
        /// 获取交易详情 
        ///deal.getDealDetail
        ///</summary>
        ///<param name="request">请求参数</param>
        ///<param name="shopId">拍拍店铺ID</param>
        ///<returns>请求响应状态</returns>	
        Open.Paipai.Response.DealDetailResponse GetDealDetail(Open.Paipai.Request.DealDetailRequest request, Int32 shopId);

        ///<summary>
        /// 搜索订单列表 
        ///deal.sellerSearchDealList
        ///</summary>
        ///<param name="request">请求参数</param>
        ///<param name="shopId">拍拍店铺ID</param>
        ///<returns>请求响应状态</returns>	
        Open.Paipai.Response.SellerSearchDealListResponse SellerSearchDealList(Open.Paipai.Request.SellerSearchDealListRequest request, Int32 shopId);

        #endregion

        #region===留言相关===

        ///<summary>
        /// 买家在交易中的留言内容 
        ///deal.sellerGetLeaveWordFromDeal
        ///</summary>
        ///<param name="request">请求参数</param>
        ///<param name="shopId">拍拍店铺ID</param>
        ///<returns>请求响应状态</returns>	
        Open.Paipai.Response.SellerGetLeaveWordFromDealResponse SellerGetLeaveWordFromDeal(Open.Paipai.Request.SellerGetLeaveWordFromDealRequest request, Int32 shopId);
        #endregion

        #region===售后服务===

        ///<summary>
        /// 获取订单退款详情 
        ///deal.getDealRefundDetailInfo
        ///</summary>
        ///<param name="request">请求参数</param>
        ///<param name="shopId">拍拍店铺ID</param>
        ///<returns>请求响应状态</returns>	
        Open.Paipai.Response.GetDealRefundDetailInfoResponse GetDealRefundDetailInfo(Open.Paipai.Request.GetDealRefundDetailInfoRequest request, Int32 shopId);
        #endregion

        #region===修改备注===

        ///<summary>
        /// 商家发货 
        ///deal.sellerConsignDealItem
        ///</summary>
        ///<param name="request">请求参数</param>
        ///<param name="shopId">拍拍店铺ID</param>
        ///<returns>请求响应状态</returns>	
        Open.Paipai.Response.SellerConsignDealItemResponse GetSellerConsignDealItemResponse(Open.Paipai.Request.SellerConsignDealItemRequest request, Int32 shopId);

        ///<summary>
        /// 修改交易备注 
        ///deal.modifySellerNote
        ///</summary>
        ///<param name="request">请求参数</param>
        ///<param name="shopId">拍拍店铺ID</param>
        ///<returns>请求响应状态</returns>	
        Open.Paipai.Response.ModifySellerNoteResponse ModifySellerNote(Open.Paipai.Request.ModifySellerNoteRequest request, Int32 shopId);
        #endregion
    }
}
