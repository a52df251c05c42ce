using System.Collections.Generic;
using Renrafen.ToolBox.Engine;

namespace Renrafen.ToolBox.Tool.Engine.DataOperate
{
    /// <summary>
    /// 数据操作工厂：the data operate of each content type, registered by the code that gathers or
    /// uploads that content. (Compiled in Renrafen.ToolBox.Engine, whose BaseEngine.Initial takes
    /// it: the tool assembly references the engine, not the other way round.)
    /// </summary>
    public class DataOperateFactory
    {
        private static object lockObj = new object();
        private static Dictionary<ContentTypeEnum, BaseDataOperate> dataOperates = new Dictionary<ContentTypeEnum, BaseDataOperate>();

        /// <summary>
        /// 内容类型是否已有数据操作
        /// </summary>
        public static bool HasOperater(ContentTypeEnum contentType)
        {
            lock (lockObj)
            {
                return dataOperates.ContainsKey(contentType);
            }
        }

        /// <summary>
        /// 设置内容类型的数据操作（替换已有的）
        /// </summary>
        public static void SetDataOperate(ContentTypeEnum contentType, BaseDataOperate dataOperate)
        {
            lock (lockObj)
            {
                dataOperates[contentType] = dataOperate;
            }
        }

        /// <summary>
        /// 获取内容类型的数据操作；没有时抛出SysEngineException
        /// </summary>
        public static BaseDataOperate GetDataOperate(ContentTypeEnum contentType)
        {
            lock (lockObj)
            {
                BaseDataOperate dataOperate;
                if (!dataOperates.TryGetValue(contentType, out dataOperate))
                {
                    throw new SysEngineException(OpeTypeEnum.NONE, "未设置" + contentType + "的数据操作");
                }
                return dataOperate;
            }
        }
    }
}
