namespace Renrafen.Tool.ComModule.Export.ViewEntity
{
    /// <summary>
    /// 系统属性(Sys_sysProperty.Valuetype)的取值方式
    /// </summary>
    public enum EnumValueType
    {
        /// <summary>
        /// 下拉列表(单选)
        /// </summary>
        Options = 0,
        /// <summary>
        /// 多选
        /// </summary>
        Select = 1,
        /// <summary>
        /// 输入
        /// </summary>
        Input = 2,
        /// <summary>
        /// 数值输入
        /// </summary>
        Number = 4
    }
}
