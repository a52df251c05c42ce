/*
 * Contract grouping the Paipai API areas (items, deals, pictures, evaluations, shops, SPUs and
 * users) as settable sub-interfaces, so each area can be supplied separately.
 */
namespace Renrafen.ToolBox.Tool
{
    public interface IAPIPaipai
    {
        IAPIPaipaiItem Item
        {
            get;
            set;
        }

        IAPIPaipaiDeal Deal
        {
            get;
            set;
        }

        IAPIPaipaiPicture Picture
        {
            get;
            set;
        }

        IAPIPaipaiEvaluation Evaluation
        {
            get;
            set;
        }

        IAPIPaipaiShop Shop
        {
            get;
            set;
        }

        IAPIPaipaiSpu Spu
        {
            get;
            set;
        }

        IAPIPaipaiUser User
        {
            get;
            set;
        }
    }
}
