namespace Orders
{
    /// <summary>
    /// 订购提示的内容：服务编码、是否需要订购、提示标题与收费说明，以及订购窗口的显示选项
    /// </summary>
    internal class OrderInfo
    {
        private string serviceCode;
        private bool needOperateCode;
        private bool canOpenChildService;

        /// <summary>
        /// 提示标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 收费说明
        /// </summary>
        public string ChargeInfo { get; set; }

        /// <summary>
        /// 是否为试用提示
        /// </summary>
        public bool TryUse { get; set; }

        /// <summary>
        /// 校验服务编码
        /// </summary>
        public string VerifyCode { get; set; }

        /// <summary>
        /// 订购窗口是否显示空白按钮
        /// </summary>
        public bool BtnBlank { get; set; }

        public string GetServiceCode()
        {
            return serviceCode;
        }

        public void SetServiceCode(string code)
        {
            serviceCode = code;
        }

        /// <summary>
        /// True when the user has to order (pay) before using the service.
        /// </summary>
        public bool GetNeedOperateCode()
        {
            return needOperateCode;
        }

        public void SetNeedOperateCode(bool need)
        {
            needOperateCode = need;
        }

        public string GetChargeInfo()
        {
            return ChargeInfo;
        }

        public void SetChargeInfo(string info)
        {
            ChargeInfo = info;
        }

        public bool GetCanOpenChildService()
        {
            return canOpenChildService;
        }

        public void SetCanOpenChildService(bool canOpen)
        {
            canOpenChildService = canOpen;
        }

        /// <summary>
        /// The order number the order window works with: the service code.
        /// </summary>
        public string GetOrderSn()
        {
            return serviceCode;
        }

        /// <summary>
        /// The text the order window shows: the charge information.
        /// </summary>
        public string GetPromptText()
        {
            return ChargeInfo;
        }

        /// <summary>
        /// True for a JD (京东) service, whose order window offers the browser buttons.
        /// </summary>
        public bool IsJDPrompt()
        {
            return !string.IsNullOrEmpty(serviceCode) && serviceCode.ToUpperInvariant().Contains("JD");
        }

        /// <summary>
        /// The charge information, as the payment presenter asks whether there is an order to show.
        /// </summary>
        public string BwcedcvBmM()
        {
            return GetChargeInfo();
        }

        /// <summary>
        /// Sets the service code (payment presenter).
        /// </summary>
        public void BsNexItGGo(string code)
        {
            SetServiceCode(code);
        }

        /// <summary>
        /// Sets whether the user has to order (payment presenter).
        /// </summary>
        public void CMheSPA7MS(bool need)
        {
            SetNeedOperateCode(need);
        }

        /// <summary>
        /// Sets the charge information (payment presenter).
        /// </summary>
        public void Cvse3wKPVt(string info)
        {
            SetChargeInfo(info);
        }

        /// <summary>
        /// Whether the user has to order (payment presenter).
        /// </summary>
        public bool WQOe26gp5M()
        {
            return GetNeedOperateCode();
        }
    }
}
