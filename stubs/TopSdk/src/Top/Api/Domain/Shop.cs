// Stand-in for the Taobao TOP SDK: the seller, the shop and the shop's own lists.
using System;

namespace Top.Api.Domain
{
    [Serializable]
    public class Shop
    {
        public long Sid { get; set; }
    }

    [Serializable]
    public class User
    {
        public long UserId { get; set; }

        public string Nick { get; set; }

        /// <summary>
        /// "B" (mall seller) or "C".
        /// </summary>
        public string Type { get; set; }

        public UserCredit SellerCredit { get; set; }
    }

    [Serializable]
    public class UserCredit
    {
        public long Level { get; set; }
    }

    /// <summary>
    /// A category of the seller's own shop (店铺分类).
    /// </summary>
    [Serializable]
    public class SellerCat
    {
        public long Cid { get; set; }

        public long ParentCid { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// A freight template (运费模板).
    /// </summary>
    [Serializable]
    public class DeliveryTemplate
    {
        public long TemplateId { get; set; }

        public string Name { get; set; }

        public string Supports { get; set; }
    }

    /// <summary>
    /// A subscription of the seller to a service article.
    /// </summary>
    [Serializable]
    public class ArticleUserSubscribe
    {
        public string Deadline { get; set; }
    }
}
