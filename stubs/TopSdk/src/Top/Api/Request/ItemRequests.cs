// Stand-in for the Taobao TOP SDK: the item requests (宝贝). Each property that is set is sent as
// the parameter of the same name in snake case (NumIid → num_iid).
using System;
using Top.Api.Response;
using Top.Api.Util;

namespace Top.Api.Request
{
    public class ItemAddRequest : BaseTopRequest<ItemAddResponse>
    {
        public string ApproveStatus { get; set; }

        public long? Cid { get; set; }

        public string Desc { get; set; }

        public string EmsFee { get; set; }

        public string ExpressFee { get; set; }

        public string FoodSecurityContact { get; set; }

        public string FoodSecurityDesignCode { get; set; }

        public string FoodSecurityFactory { get; set; }

        public string FoodSecurityFactorySite { get; set; }

        public string FoodSecurityFoodAdditive { get; set; }

        public string FoodSecurityMix { get; set; }

        public string FoodSecurityPeriod { get; set; }

        public string FoodSecurityPlanStorage { get; set; }

        public string FoodSecurityPrdLicenseNo { get; set; }

        public string FoodSecurityProductDateEnd { get; set; }

        public string FoodSecurityProductDateStart { get; set; }

        public string FoodSecurityStockDateEnd { get; set; }

        public string FoodSecurityStockDateStart { get; set; }

        public string FoodSecuritySupplier { get; set; }

        public string FreightPayer { get; set; }

        public bool? HasDiscount { get; set; }

        public bool? HasInvoice { get; set; }

        public bool? HasShowcase { get; set; }

        public bool? HasWarranty { get; set; }

        public string Increment { get; set; }

        public string InputPids { get; set; }

        public string InputStr { get; set; }

        public DateTime? ListTime { get; set; }

        public string LocationCity { get; set; }

        public string LocationState { get; set; }

        public long? Num { get; set; }

        public string OuterId { get; set; }

        public string PostFee { get; set; }

        public long? PostageId { get; set; }

        public string Price { get; set; }

        public string PropertyAlias { get; set; }

        public string Props { get; set; }

        public bool? SellPromise { get; set; }

        public string SellerCids { get; set; }

        public string SkuOuterIds { get; set; }

        public string SkuPrices { get; set; }

        public string SkuProperties { get; set; }

        public string SkuQuantities { get; set; }

        public string StuffStatus { get; set; }

        public string Title { get; set; }

        public string Type { get; set; }

        public long? ValidThru { get; set; }

        public override string GetApiName()
        {
            return "taobao.item.add";
        }
    }

    /// <summary>
    /// The TOP SDK's ItemUpdateRequest has many more fields, such as Cid, Desc and ApproveStatus.
    /// This stub exposes only these.
    /// </summary>
    public class ItemUpdateRequest : BaseTopRequest<ItemUpdateResponse>
    {
        public long? NumIid { get; set; }

        public long? Num { get; set; }

        public string Price { get; set; }

        public string Title { get; set; }

        public string PropertyAlias { get; set; }

        public string SkuOuterIds { get; set; }

        public string SkuPrices { get; set; }

        public string SkuProperties { get; set; }

        public string SkuQuantities { get; set; }

        public override string GetApiName()
        {
            return "taobao.item.update";
        }
    }

    public class ItemDeleteRequest : BaseTopRequest<ItemDeleteResponse>
    {
        public long? NumIid { get; set; }

        public override string GetApiName()
        {
            return "taobao.item.delete";
        }
    }

    public class ItemGetRequest : BaseTopRequest<ItemGetResponse>
    {
        public string Fields { get; set; }

        public long? NumIid { get; set; }

        public override string GetApiName()
        {
            return "taobao.item.get";
        }
    }

    /// <summary>
    /// Has no properties here, while the TOP SDK class takes Fields and NumIid. TopStore answers
    /// this method with an invalid-method error.
    /// </summary>
    public class ItemSellerGetRequest : BaseTopRequest<ItemSellerGetResponse>
    {
        public override string GetApiName()
        {
            return "taobao.item.seller.get";
        }
    }

    public class ItemsListGetRequest : BaseTopRequest<ItemsListGetResponse>
    {
        public string Fields { get; set; }

        public string NumIids { get; set; }

        public override string GetApiName()
        {
            return "taobao.items.list.get";
        }
    }

    public class ItemsOnsaleGetRequest : BaseTopRequest<ItemsOnsaleGetResponse>
    {
        public string Fields { get; set; }

        public long? PageNo { get; set; }

        public long? PageSize { get; set; }

        public override string GetApiName()
        {
            return "taobao.items.onsale.get";
        }
    }

    /// <summary>
    /// The public item search (no session): the items for sale of the sellers in Nicks.
    /// </summary>
    public class ItemsGetRequest : BaseTopRequest<ItemsGetResponse>
    {
        public string Fields { get; set; }

        public string Nicks { get; set; }

        public long? PageNo { get; set; }

        public long? PageSize { get; set; }

        public override string GetApiName()
        {
            return "taobao.items.get";
        }
    }

    public class ItemsInventoryGetRequest : BaseTopRequest<ItemsInventoryGetResponse>
    {
        public string Fields { get; set; }

        public long? PageNo { get; set; }

        public long? PageSize { get; set; }

        public override string GetApiName()
        {
            return "taobao.items.inventory.get";
        }
    }

    public class ItemUpdateListingRequest : BaseTopRequest<ItemUpdateListingResponse>
    {
        public long? NumIid { get; set; }

        public long? Num { get; set; }

        public override string GetApiName()
        {
            return "taobao.item.update.listing";
        }
    }

    public class ItemUpdateDelistingRequest : BaseTopRequest<ItemUpdateDelistingResponse>
    {
        public long? NumIid { get; set; }

        public override string GetApiName()
        {
            return "taobao.item.update.delisting";
        }
    }

    public class ItemImgUploadRequest : BaseTopRequest<ItemImgUploadResponse>
    {
        public long? NumIid { get; set; }

        public bool? IsMajor { get; set; }

        public long? Position { get; set; }

        public FileItem Image { get; set; }

        public override string GetApiName()
        {
            return "taobao.item.img.upload";
        }
    }

    public class ItemPropimgUploadRequest : BaseTopRequest<ItemPropimgUploadResponse>
    {
        public long? NumIid { get; set; }

        public string Properties { get; set; }

        public FileItem Image { get; set; }

        public override string GetApiName()
        {
            return "taobao.item.propimg.upload";
        }
    }

    /// <summary>
    /// Has no properties here, while the TOP SDK class takes NumIid, PicPath and more. TopStore
    /// does not answer this method.
    /// </summary>
    public class ItemJointImgRequest : BaseTopRequest<ItemJointImgResponse>
    {
        public override string GetApiName()
        {
            return "taobao.item.joint.img";
        }
    }

    public class ItemJointPropimgRequest : BaseTopRequest<ItemJointPropimgResponse>
    {
        public override string GetApiName()
        {
            return "taobao.item.joint.propimg";
        }
    }

    public class ItemIncrementUpdateSchemaGetRequest : BaseTopRequest<ItemIncrementUpdateSchemaGetResponse>
    {
        public override string GetApiName()
        {
            return "taobao.item.increment.update.schema.get";
        }
    }

    public class ItemSchemaIncrementUpdateRequest : BaseTopRequest<ItemSchemaIncrementUpdateResponse>
    {
        public override string GetApiName()
        {
            return "taobao.item.schema.increment.update";
        }
    }

    public class UmpPromotionGetRequest : BaseTopRequest<UmpPromotionGetResponse>
    {
        public override string GetApiName()
        {
            return "taobao.ump.promotion.get";
        }
    }
}
