using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IPresenter
{
    /// <summary>
    /// 选择来源店铺表现层接口
    /// </summary>
    public interface IChooseSourcesShopPresenter : IPresenterBase
    {
        void Start();

        void ReStart();

        /// <summary>
        /// 下一步(使用店铺名或url)
        /// </summary>
        /// <param name="sysId">1：淘宝，2：拍拍，7：阿里巴巴</param>
        /// <param name="shopNameOrUrl">店铺名或url</param>
        void OnNextStep(int sysId, string shopNameOrUrl);

        /// <summary>
        /// 批量复制阿里巴巴宝贝
        /// </summary>
        void OnNextStep(List<string> listUrl);
    }
}
