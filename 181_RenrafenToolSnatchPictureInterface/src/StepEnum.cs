namespace Renrafen.Tool.SnatchPicture
{
    /// <summary>
    /// 抓取图片工具的步骤（OperationData.Option / Action 的值），与 SnatchPicStepEnum 的编号相同：
    /// 1 选择商品，2 抓取条件设置，3 图片处理，4 导出图片，5 导出完成。
    /// （声明在 Renrafen.Tool.SnatchPicture 中：同时引用 CommOperate.DbEntity 的文件也先找到本枚举。）
    /// </summary>
    public enum StepEnum
    {
        /// <summary>
        /// 没有进行中的步骤
        /// </summary>
        NoValue = 0,

        /// <summary>
        /// 开始工作（选择商品）
        /// </summary>
        StartWork = 1,

        /// <summary>
        /// 图片处理（过滤、水印）
        /// </summary>
        FilterPic = 3,

        /// <summary>
        /// 导出图片
        /// </summary>
        ExportPic = 4
    }
}
