namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 引擎的异常：a step or operate that can't be carried out, with the kind of data operation it
    /// happened in
    /// </summary>
    public class SysEngineException : BaseEngineException
    {
        public SysEngineException(OpeTypeEnum opeType, string message)
            : base(message)
        {
            this.OpeType = opeType;
        }

        /// <summary>
        /// 出错时的数据操作类型
        /// </summary>
        public OpeTypeEnum OpeType { get; private set; }
    }
}
