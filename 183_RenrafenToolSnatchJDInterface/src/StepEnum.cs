namespace Renrafen.Tool.SnatchJD
{
    /// <summary>
    /// 京东抓取工具的步骤（视图的 IStop.stepEnum），编号与公共模块（CommOperate）的步骤相同。
    /// （声明在 Renrafen.Tool.SnatchJD 中：同时引用 CommOperate.DbEntity 的视图先找到本枚举。）
    /// </summary>
    public enum StepEnum
    {
        /// <summary>
        /// 选择要抓取的商品
        /// </summary>
        ListItems = 1,

        /// <summary>
        /// 下载（显示下载的商品）
        /// </summary>
        DownLoad = 2
    }
}
