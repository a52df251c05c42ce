/*
 * Fetches the product list of the source shop while a progress box is shown. GetItems packs its
 * arguments into a params array for ExcuteUseProgessBar.Excute, which calls GetShopItems, and the
 * result is cast back to a product list. GetShopItems picks the Taobao, Paipai or Alibaba service
 * by sysId.
 */
namespace Renrafen.Tool.ShopCopy.Presenter
{
    using System.Collections.Generic;
    using Renrafen.CommonUtil;
    using Renrafen.Tool.ComModule.CommOperate.DbEntity;
    using Renrafen.Tool.ComModule.CommOperate.IService;
    using Renrafen.Tool.ShopCopy.Common;
    using Renrafen.Tool.ShopCopy.IPresenter;
    using Renrafen.ToolBox.Common;

    /// <summary>
    /// 在进度框中取得来源店铺的商品
    /// </summary>
    public class ShopCopyCountProgessBarPresenter : IShopCopyCountProgessBarPresenter
    {
        /// <summary>
        /// 取得店铺的商品（1：淘宝，2：拍拍，7：阿里巴巴）
        /// </summary>
        public IList<ProductInfo> GetItems(int sysId, string nick, bool isTmall, string homePageUrl)
        {
            ExcuteDelegate deleg = GetShopItems;
            // The as cast yields null when Excute returns anything other than an
            // IList<ProductInfo>.
            return ExcuteUseProgessBar.Excute("正在获取店铺“" + nick + "”的商品", deleg, sysId, nick, isTmall, homePageUrl) as IList<ProductInfo>;
        }

        private object GetShopItems(params object[] parms)
        {
            // The indexes follow the argument order in GetItems; changing one without the other
            // mixes up the values.
            int sysId = DataConvert.ToInt(parms[0]);
            string nick = DataConvert.ToString(parms[1]);
            bool isTmall = DataConvert.ToBoolean(parms[2]);
            string homePageUrl = DataConvert.ToString(parms[3]);
            if (sysId == 1)
            {
                ITaobaoService taobaoService = ObjectGetter.GetService<ITaobaoService>();
                taobaoService.ToolCode = CommonData.ToolCode;
                return taobaoService.GetItems(nick, isTmall);
            }
            if (sysId == 2)
            {
                IPaipaiShopService paipaiShopService = ObjectGetter.GetService<IPaipaiShopService>();
                paipaiShopService.ToolCode = CommonData.ToolCode;
                return paipaiShopService.GetItems(nick);
            }
            // Any sysId other than 1 or 2 reaches the Alibaba service, which alone takes the home
            // page URL; isTmall is used only for Taobao.
            IAlibabaService alibabaService = ObjectGetter.GetService<IAlibabaService>();
            alibabaService.ToolCode = CommonData.ToolCode;
            return alibabaService.GetItems(nick, homePageUrl);
        }
    }
}
