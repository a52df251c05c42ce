namespace Renrafen.Tool.UploadMoGuJie.ViewEntity
{
    /// <summary>
    /// 转换详细的类型
    /// </summary>
    public enum MogujieTransDetailTypeEnum
    {
        /// <summary>
        /// Zero is the default, so an unset value means the source is Taobao.
        /// </summary>
        TaobaoToMogujie = 0,//淘宝转蘑菇街

        /// <summary>
        /// Source shop is Alibaba.
        /// </summary>
        AlibabaToMogujie,//阿里巴巴转蘑菇街

        /// <summary>
        /// 淘宝（同TaobaoToMogujie，注册和查找转换服务时的名称）
        /// </summary>
        Taobao = TaobaoToMogujie,

        /// <summary>
        /// 阿里巴巴（同AlibabaToMogujie，注册和查找转换服务时的名称）
        /// </summary>
        Ali1688 = AlibabaToMogujie
    }
}
