/*
 * View copy of the PayInfo fields returned when deciding on a trial-use prompt; holds data only.
 */
namespace Renrafen.Tool.ComModule.CommOperate.ViewEntity
{
    public class TryUseViewEntity
    {
        public string ServiceCode { get; set; }
        public bool NeedPay { get; set; }
        public bool HasChildService { get; set; }
        public string ChargeInfo { get; set; }
        public string Title { get; set; }
    }
}
