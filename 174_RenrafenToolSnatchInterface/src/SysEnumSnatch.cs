namespace Renrafen.Tool.Snatch
{
    /// <summary>
    /// 抓取工具的抓取来源平台（与 CommOperate.ViewEntity.SysEnumSnatch 的平台编号相同），
    /// 以及抓取完成时记入 OperationData.Option 的步骤。
    /// （声明在 Renrafen.Tool.Snatch 中，本工具的文件先找到它。）
    /// </summary>
    public enum SysEnumSnatch
    {
        /// <summary>
        /// 淘宝(含天猫商城)
        /// </summary>
        Taobao = 1,

        /// <summary>
        /// 拍拍
        /// </summary>
        Paipai = 2,

        /// <summary>
        /// 批量抓取完成：记入的步骤即 StepEnum.采集完成
        /// </summary>
        BatchGetItem = StepEnum.采集完成,

        /// <summary>
        /// 阿里巴巴
        /// </summary>
        Alibaba = 7,

        /// <summary>
        /// 货源网（甩手货源）
        /// </summary>
        HuoyuanShop = 40
    }
}
