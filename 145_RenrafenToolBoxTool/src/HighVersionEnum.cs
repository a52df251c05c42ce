namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// 工具的高级版本：IRenrafenData.NeedOrderHighVer 的 needVer 参数
    /// </summary>
    public enum HighVersionEnum
    {
        /// <summary>
        /// 专业版
        /// </summary>
        Professional = 2
    }
}
