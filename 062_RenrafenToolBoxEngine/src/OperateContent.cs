namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 操作内容：one row of sys_operateContent, what an operate reads or fills (a field of a table)
    /// </summary>
    public class OperateContent
    {
        public int Id { get; set; }

        /// <summary>
        /// 编码：the column of the gathered data the value goes into
        /// </summary>
        public string Code { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// 表名
        /// </summary>
        public string Tablename { get; set; }

        /// <summary>
        /// 字段名
        /// </summary>
        public string Fieldname { get; set; }

        /// <summary>
        /// 是否关键字：the value that identifies the record (BaseOperater.GetGatherKey)
        /// </summary>
        public bool Iskey { get; set; }

        /// <summary>
        /// 是否需要特殊操作：an upload hands it to the operater's UploadDataCustom
        /// </summary>
        public bool Needspecialope { get; set; }

        /// <summary>
        /// 是否需要特殊采集：a gather hands it to the operater's GatherDataCustom
        /// </summary>
        public bool Needspecialgather { get; set; }
    }
}
