namespace Renrafen.ToolBox.Engine.Command
{
    /// <summary>
    /// 引擎的平台：the system ids the gatherers are made for
    /// </summary>
    public enum EnumEngineCommand
    {
        /// <summary>
        /// 阿里巴巴（sysid 7）
        /// </summary>
        Alibaba = 7,
    }
}
