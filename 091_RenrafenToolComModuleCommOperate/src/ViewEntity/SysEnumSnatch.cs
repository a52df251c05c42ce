namespace Renrafen.Tool.ComModule.CommOperate.ViewEntity
{
    /// <summary>
    /// 搜索设置中的self_define_cmp字段设置要抓取商城名称
    /// </summary>
    public enum SysEnumSnatch
    {
        #region Enum

        /// <summary>
        /// Values are fixed numbers stored in settings, not a sequence, so never renumber them; new
        /// entries need unused numbers.
        /// </summary>
        None = 0,

        /// <summary>
        /// 淘宝(含天猫商城)
        /// </summary>
        Taobao = 1,

        /// <summary>
        ///  拍拍
        /// </summary>
        Paipai = 2,

        /// <summary>
        /// 阿里巴巴
        /// </summary>
        Alibaba = 7,

        /// <summary>
        /// 京东
        /// </summary>
        JingDong = 9,

        /// <summary>
        /// 一号店
        /// </summary>
        Yhd=10,
        ///<summary>
        ///有赞
        /// </summary>
        QuaveZa =22,

        /// <summary>
        /// 微店
        /// </summary>
        Weidian = 18,

        /// <summary>
        /// Huoyuan has no description comment of its own.
        /// </summary>
        Huoyuan = 40,

        /// <summary>
        /// 淘宝、拍拍、阿里巴巴、有赞的简称
        /// </summary>
        TB = Taobao,
        PP = Paipai,
        ALI = Alibaba,
        YZ = QuaveZa,

        /// <summary>
        /// 淘宝、拍拍、阿里巴巴的中文名（转阿里巴巴工具）
        /// </summary>
        淘宝 = Taobao,
        拍拍 = Paipai,
        阿里巴巴 = Alibaba,

        /// <summary>
        /// 从自己的店铺（淘宝接口）添加的商品
        /// </summary>
        TopSysAdd = 100,

        /// <summary>
        /// 京东店铺（整店抓取的商品）
        /// </summary>
        SnatchJingDongShop = JingDong
        #endregion
    }
}
