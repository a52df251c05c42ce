namespace Renrafen.ToolBox.Business.Service
{
    /// <summary>
    /// 平台接口地址
    /// </summary>
    internal static class KeyFile
    {
        /// <summary>
        /// 蘑菇街开放平台接口地址
        /// </summary>
        internal const string _MGJUploadUrl = "https://openapi.mogujie.com/invoke";
    }
}
