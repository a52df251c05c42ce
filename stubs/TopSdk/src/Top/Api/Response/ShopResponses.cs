// Stand-in for the Taobao TOP SDK: the picture space, shop, seller and time responses.
using System.Collections.Generic;
using Top.Api.Domain;

namespace Top.Api.Response
{
    public class PictureUploadResponse : TopResponse
    {
        public Picture Picture { get; set; }
    }

    public class PictureCategoryGetResponse : TopResponse
    {
        public List<PictureCategory> PictureCategories { get; set; }
    }

    public class PictureGetResponse : TopResponse
    {
        public List<Picture> Pictures { get; set; }

        public long TotalResults { get; set; }
    }

    public class PictureDeleteResponse : TopResponse
    {
        public bool Success { get; set; }
    }

    public class ShopGetResponse : TopResponse
    {
        public Shop Shop { get; set; }
    }

    public class SellercatsListGetResponse : TopResponse
    {
        public List<SellerCat> SellerCats { get; set; }
    }

    public class DeliveryTemplatesGetResponse : TopResponse
    {
        public List<DeliveryTemplate> DeliveryTemplates { get; set; }
    }

    /// <summary>
    /// The TOP SDK class has DeliveryTemplates and TotalResults. This stub has neither.
    /// </summary>
    public class DeliveryTemplateGetResponse : TopResponse
    {
    }

    public class DeliveryTemplateAddResponse : TopResponse
    {
    }

    public class UserSellerGetResponse : TopResponse
    {
        public User User { get; set; }
    }

    public class TimeGetResponse : TopResponse
    {
        public string Time { get; set; }
    }

    public class VasSubscribeGetResponse : TopResponse
    {
        public List<ArticleUserSubscribe> ArticleUserSubscribes { get; set; }
    }
}
