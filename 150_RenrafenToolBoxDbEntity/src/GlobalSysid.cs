namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 系统（平台）编号，即各表的sysid
    /// </summary>
    public enum GlobalSysid
    {
        /// <summary>
        /// 天猫
        /// </summary>
        SYSID_ALIBABA_TMALL = 3,

        /// <summary>
        /// 淘宝特色商品
        /// </summary>
        SYSID_TAOBAO_TEC = 4,

        /// <summary>
        /// 阿里巴巴（1688）
        /// </summary>
        SYSID_1688 = 7,

        /// <summary>
        /// 京东（含京东全球购jd.hk）
        /// </summary>
        SYSID_360BUY_HK = 9,

        /// <summary>
        /// 一号店
        /// </summary>
        SYSID_YHD = 10,
    }
}
