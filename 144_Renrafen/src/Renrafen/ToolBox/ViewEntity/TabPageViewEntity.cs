/*
 * Links one tab page to a tool code and records whether the page should be released.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 选项卡上的页的视图实体
    /// </summary>
    class TabPageViewEntity : ViewEntityBase
    {
        private string _ToolCode;
        /// <summary>
        /// 页对应的工具编码
        /// </summary>
        public string ToolCode
        {
            get { return _ToolCode; }
            set { _ToolCode = value; }
        }

        /// <summary>
        /// Only stored here and defaults to false; acting on it is left to the code that uses the
        /// page.
        /// </summary>
        private bool _NeedDispose;
        /// <summary>
        /// 是否需要释放
        /// </summary>
        public bool NeedDispose
        {
            get { return _NeedDispose; }
            set { _NeedDispose = value; }
        }
    }
}
