namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 连接值时每个值两边的封装字符
    /// </summary>
    public enum WrapCharType
    {
        /// <summary>
        /// 不封装
        /// </summary>
        None,
        /// <summary>
        /// 不封装
        /// </summary>
        NoWrap,
        /// <summary>
        /// 不封装
        /// </summary>
        NoneWrap,
        /// <summary>
        /// 不封装
        /// </summary>
        Normal,
        /// <summary>
        /// 不封装
        /// </summary>
        Empty,
        /// <summary>
        /// 不封装
        /// </summary>
        NoChar,
        /// <summary>
        /// 不封装
        /// </summary>
        none,
        /// <summary>
        /// 单引号：'值'
        /// </summary>
        Single,
        /// <summary>
        /// 单引号：'值'
        /// </summary>
        SingleQuotation,
        /// <summary>
        /// 双引号："值"
        /// </summary>
        Quotation,
        /// <summary>
        /// 方括号：[值]
        /// </summary>
        BRACKET,
        /// <summary>
        /// 单引号，值中的单引号写成两个：'it''s'
        /// </summary>
        AionSpecialApostrophe
    }
}
