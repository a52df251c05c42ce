/*
 * Groups seven Paipai API sub-clients behind one IAPIPaipai object: item, evaluation, deal, shop,
 * user, SPU and picture. All seven come in through the constructor and are exposed as read-write
 * properties that return or replace the stored instance directly. Replacing one, e.g. Item,
 * changes it for every holder of this object. No API calls are made here; callers reach each
 * service through its property.
 */
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Presenter.ToolServer
{
    class APIPaipai : IAPIPaipai
    {
        private IAPIPaipaiItem _apiPaipaiItem = null;
        private IAPIPaipaiEvaluation _apiPaipaiEvaluation = null;
        private IAPIPaipaiDeal _aPIPaipaiDeal = null;
        private IAPIPaipaiShop _aPIPaipaiShop = null;
        private IAPIPaipaiUser _aPIPaipaiUser = null;
        private IAPIPaipaiSpu _aPIPaipaiSpu = null;
        private IAPIPaipaiPicture _aPIPaipaiPicture = null;

        /// <summary>
        /// Arguments are stored as given, with no null checks, so a null argument makes its
        /// property return null. Evaluation comes before deal here, which differs from the field
        /// names' casing pattern but maps one-to-one.
        /// </summary>
        public APIPaipai(IAPIPaipaiItem apiPaipaiItem, IAPIPaipaiEvaluation apiPaipaiEvaluation, IAPIPaipaiDeal aPIPaipaiDeal
            , IAPIPaipaiShop aPIPaipaiShop, IAPIPaipaiUser aPIPaipaiUser, IAPIPaipaiSpu aPIPaipaiSpu, IAPIPaipaiPicture aPIPaipaiPicture)
        {
            this._apiPaipaiItem = apiPaipaiItem;
            this._apiPaipaiEvaluation = apiPaipaiEvaluation;
            this._aPIPaipaiDeal = aPIPaipaiDeal;
            this._aPIPaipaiShop = aPIPaipaiShop;
            this._aPIPaipaiUser = aPIPaipaiUser;
            this._aPIPaipaiSpu = aPIPaipaiSpu;
            this._aPIPaipaiPicture = aPIPaipaiPicture;
        }

        #region IPaipaiAPI 成员

        /// <summary>
        /// Every property follows this pattern: the getter returns the field and the setter
        /// replaces it, with no validation.
        /// </summary>
        public IAPIPaipaiItem Item
        {
            get
            {
                return this._apiPaipaiItem;
            }
            set
            {
                this._apiPaipaiItem = value;
            }
        }

        public IAPIPaipaiDeal Deal
        {
            get
            {
                return this._aPIPaipaiDeal;
            }
            set
            {
                this._aPIPaipaiDeal = value;
            }
        }

        public IAPIPaipaiEvaluation Evaluation
        {
            get
            {
                return this._apiPaipaiEvaluation;
            }
            set
            {
                this._apiPaipaiEvaluation = value;
            }
        }

        public IAPIPaipaiShop Shop
        {
            get
            {
                return this._aPIPaipaiShop;
            }
            set
            {
                this._aPIPaipaiShop = value;
            }
        }

        public IAPIPaipaiSpu Spu
        {
            get
            {
                return this._aPIPaipaiSpu;
            }
            set
            {
                this._aPIPaipaiSpu = value;
            }
        }

        public IAPIPaipaiUser User
        {
            get
            {
                return this._aPIPaipaiUser;
            }
            set
            {
                this._aPIPaipaiUser = value;
            }
        }

        public IAPIPaipaiPicture Picture
        {
            get
            {
                return this._aPIPaipaiPicture;
            }
            set
            {
                this._aPIPaipaiPicture = value;
            }
        }
        #endregion
    }
}
