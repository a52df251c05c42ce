namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 操作者工厂：makes the operater of a system for an engine. The program's two factories are
    /// set by BaseEngine.Initial.
    /// </summary>
    public abstract class BaseOperaterFactory
    {
        /// <summary>
        /// 上传操作者的工厂
        /// </summary>
        public static BaseOperaterFactory UploaderFactory { get; internal set; }

        /// <summary>
        /// 采集操作者的工厂
        /// </summary>
        public static BaseOperaterFactory GatherFactory { get; internal set; }

        /// <summary>
        /// 获取系统的操作者
        /// </summary>
        /// <param name="sysId">系统编号</param>
        public abstract BaseOperater GetBaseOperater(int sysId);
    }
}
