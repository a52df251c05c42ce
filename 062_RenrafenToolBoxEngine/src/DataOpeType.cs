namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 数据操作类型：one row of sys_dataOpeType, the kind of run a flow of steps is made for
    /// (the steps name it by its id in their dataopetype column)
    /// </summary>
    public class DataOpeType
    {
        public int Id { get; set; }

        /// <summary>
        /// 代码，如"apply_api"
        /// </summary>
        public string Code { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// 类型值：the kind number within the content type and operate type
        /// </summary>
        public int Value { get; set; }

        public ContentTypeEnum ContentType { get; set; }

        public OpeTypeEnum OpeType { get; set; }
    }
}
