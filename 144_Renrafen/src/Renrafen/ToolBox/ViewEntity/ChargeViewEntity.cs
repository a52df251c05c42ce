using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 工具收费校验的结果
    /// </summary>
    public class ChargeViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 服务编码（工具编码）
        /// </summary>
        public string ServiceCode { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 收费信息
        /// </summary>
        public string ChargeInfo { get; set; }

        /// <summary>
        /// 是否需要付费
        /// </summary>
        public bool NeedPay { get; set; }

        /// <summary>
        /// 是否有子服务
        /// </summary>
        public bool HasChildService { get; set; }
    }
}
