namespace Renrafen.Tool.SnatchPDD.View
{
    /// <summary>
    /// 拼多多等平台抓取工具的步骤（ChooseItemView.stepEnum），编号与公共模块（CommOperate）的步骤相同。
    /// （声明在视图自己的命名空间中：ChooseItemView 在命名空间内引用 CommOperate.DbEntity，
    /// 只有同一命名空间的类型比它先被找到。）
    /// </summary>
    public enum StepEnum
    {
        /// <summary>
        /// 选择要抓取的商品
        /// </summary>
        ChoiceItem = 1
    }
}
