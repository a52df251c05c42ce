namespace Resources2
{
    /// <summary>
    /// 提示框的资源文字
    /// </summary>
    /// <remarks>
    /// The resource file behind this class is not in the first commit; as with StringTable, each
    /// text is its own resource name.
    /// </remarks>
    internal static class ResString
    {
        /// <summary>
        /// 提示框的标题
        /// </summary>
        internal static string HintDialogCaption
        {
            get { return "HintDialogCaption"; }
        }

        /// <summary>
        /// 没有选择任何标识时的提示
        /// </summary>
        internal static string G013
        {
            get { return "G013"; }
        }

        /// <summary>
        /// 选择了“无标识”时，确认只保留“无标识”的提示
        /// </summary>
        internal static string G014
        {
            get { return "G014"; }
        }
    }
}
