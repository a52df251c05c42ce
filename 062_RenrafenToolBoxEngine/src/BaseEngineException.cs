using System;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 引擎的自定义异常：its message is meant for the user (the program shows it as it is)
    /// </summary>
    public class BaseEngineException : Exception
    {
        public BaseEngineException(string message)
            : base(message)
        {
        }
    }
}
