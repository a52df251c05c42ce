namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 操作：one thing done on a step's page (a row of sys_gatherOperate or sys_uploadOperate).
    /// Operatetype: 1 取值 (read the elements' value into the gathered data), 2 点击, 3 填写 (type
    /// a value into the element), 4 打开网址 (open the value as an address); the maker's numbering
    /// is not in the first commit.
    /// </summary>
    public abstract class BaseOperate
    {
        public int Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// 顺序
        /// </summary>
        public int Indexnum { get; set; }

        /// <summary>
        /// 操作类型
        /// </summary>
        public int Operatetype { get; set; }

        /// <summary>
        /// Css选择器：the elements the operate works on (tag, #id, .class, [attr] and [attr=value],
        /// joined by spaces for descendants); empty for the page's body
        /// </summary>
        public string Cssselection { get; set; }

        /// <summary>
        /// 取的属性：text (default), html, outerhtml or an attribute's name
        /// </summary>
        public string Property { get; set; }

        /// <summary>
        /// 前缀：a read value is cut after it, a filled value starts with it
        /// </summary>
        public string Prefix { get; set; }

        /// <summary>
        /// 后缀：a read value is cut before it, a filled value ends with it
        /// </summary>
        public string Suffix { get; set; }

        /// <summary>
        /// 取第几个匹配的元素（从0开始）
        /// </summary>
        public int Pos { get; set; }

        /// <summary>
        /// 最多采集几个（one row each; 0 is one）
        /// </summary>
        public int Maxcount { get; set; }

        /// <summary>
        /// 默认值
        /// </summary>
        public string DefaultValue { get; set; }

        /// <summary>
        /// 成功时结束：the run ends after this operate when it found its elements
        /// </summary>
        public bool Isfinishwhensuc { get; set; }

        /// <summary>
        /// 失败时结束：the run fails when this operate finds no element
        /// </summary>
        public bool Isfinishwhenerr { get; set; }

        /// <summary>
        /// 自定义的错误信息
        /// </summary>
        public string Customerrinfo { get; set; }

        /// <summary>
        /// 操作内容（null when none）
        /// </summary>
        public OperateContent Content { get; set; }
    }
}
