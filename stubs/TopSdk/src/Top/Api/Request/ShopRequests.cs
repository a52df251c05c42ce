// Stand-in for the Taobao TOP SDK: the picture space, shop, seller and time requests.
using Top.Api.Response;
using Top.Api.Util;

namespace Top.Api.Request
{
    public class PictureUploadRequest : BaseTopRequest<PictureUploadResponse>
    {
        public long? PictureCategoryId { get; set; }

        public FileItem Img { get; set; }

        public string ImageInputTitle { get; set; }

        public string Title { get; set; }

        public override string GetApiName()
        {
            return "taobao.picture.upload";
        }
    }

    /// <summary>
    /// Has no properties here, while the TOP SDK class has optional filters such as
    /// PictureCategoryName, Type and ParentId.
    /// </summary>
    public class PictureCategoryGetRequest : BaseTopRequest<PictureCategoryGetResponse>
    {
        public override string GetApiName()
        {
            return "taobao.picture.category.get";
        }
    }

    public class PictureGetRequest : BaseTopRequest<PictureGetResponse>
    {
        public long? PictureCategoryId { get; set; }

        public long? PageNo { get; set; }

        public long? PageSize { get; set; }

        public override string GetApiName()
        {
            return "taobao.picture.get";
        }
    }

    public class PictureDeleteRequest : BaseTopRequest<PictureDeleteResponse>
    {
        /// <summary>
        /// The ids of the pictures, comma separated.
        /// </summary>
        public string PictureIds { get; set; }

        public override string GetApiName()
        {
            return "taobao.picture.delete";
        }
    }

    public class ShopGetRequest : BaseTopRequest<ShopGetResponse>
    {
        public string Fields { get; set; }

        public string Nick { get; set; }

        public override string GetApiName()
        {
            return "taobao.shop.get";
        }
    }

    public class SellercatsListGetRequest : BaseTopRequest<SellercatsListGetResponse>
    {
        public string Nick { get; set; }

        public override string GetApiName()
        {
            return "taobao.sellercats.list.get";
        }
    }

    public class DeliveryTemplatesGetRequest : BaseTopRequest<DeliveryTemplatesGetResponse>
    {
        public string Fields { get; set; }

        public override string GetApiName()
        {
            return "taobao.delivery.templates.get";
        }
    }

    /// <summary>
    /// The TOP SDK class has TemplateIds and Fields, both required by the server. This stub has
    /// neither, and TopStore answers with an invalid-method error.
    /// </summary>
    public class DeliveryTemplateGetRequest : BaseTopRequest<DeliveryTemplateGetResponse>
    {
        public override string GetApiName()
        {
            return "taobao.delivery.template.get";
        }
    }

    public class DeliveryTemplateAddRequest : BaseTopRequest<DeliveryTemplateAddResponse>
    {
        public override string GetApiName()
        {
            return "taobao.delivery.template.add";
        }
    }

    public class UserSellerGetRequest : BaseTopRequest<UserSellerGetResponse>
    {
        public string Fields { get; set; }

        public override string GetApiName()
        {
            return "taobao.user.seller.get";
        }
    }

    public class TimeGetRequest : BaseTopRequest<TimeGetResponse>
    {
        public override string GetApiName()
        {
            return "taobao.time.get";
        }
    }

    public class VasSubscribeGetRequest : BaseTopRequest<VasSubscribeGetResponse>
    {
        public string ArticleCode { get; set; }

        public string Nick { get; set; }

        public override string GetApiName()
        {
            return "taobao.vas.subscribe.get";
        }
    }
}
