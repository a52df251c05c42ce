/*
 * Groups the seven Paipai sub-API interfaces into one IAPIPaipai object. The constructor stores
 * each implementation it is given without checking it, so a null argument only shows up when a
 * caller uses a member through the matching property.
 */
using Renrafen.ToolBox.Tool;

namespace PaipaiApi
{
    class PaipaiToolApi : IAPIPaipai
    {
        private IAPIPaipaiItem item;
        private IAPIPaipaiEvaluation evaluation;
        private IAPIPaipaiDeal deal;
        private IAPIPaipaiShop shop;
        private IAPIPaipaiUser user;
        private IAPIPaipaiSpu spu;
        private IAPIPaipaiPicture picture;

        /// <summary>
        /// Each parameter goes only to the field of the same sub-API type; when adding a sub-API,
        /// add the parameter, field and property together.
        /// </summary>
        public PaipaiToolApi(
            IAPIPaipaiItem itemApi,
            IAPIPaipaiEvaluation evaluationApi,
            IAPIPaipaiDeal dealApi,
            IAPIPaipaiShop shopApi,
            IAPIPaipaiUser userApi,
            IAPIPaipaiSpu spuApi,
            IAPIPaipaiPicture pictureApi
            )
        {
            item = null;
            evaluation = null;
            deal = null;
            shop = null;
            user = null;
            spu = null;
            picture = null;

            item = itemApi;
            evaluation = evaluationApi;
            deal = dealApi;
            shop = shopApi;
            user = userApi;
            spu = spuApi;
            picture = pictureApi;
        }

        /// <summary>
        /// Every property has a setter, so a caller can replace a sub-API after construction, and
        /// anyone holding this instance gets the replacement on its next access.
        /// </summary>
        public IAPIPaipaiItem Item
        {
            get { return item; }
            set { item = value; }
        }
        public IAPIPaipaiDeal Deal
        {
            get { return deal; }
            set { deal = value; }
        }
        public IAPIPaipaiEvaluation Evaluation
        {
            get { return evaluation; }
            set { evaluation = value; }
        }
        public IAPIPaipaiShop Shop
        {
            get { return shop; }
            set { shop = value; }
        }
        public IAPIPaipaiSpu Spu
        {
            get { return spu; }
            set { spu = value; }
        }
        public IAPIPaipaiUser User
        {
            get { return user; }
            set { user = value; }
        }
        public IAPIPaipaiPicture Picture
        {
            get { return picture; }
            set { picture = value; }
        }
    }
}
