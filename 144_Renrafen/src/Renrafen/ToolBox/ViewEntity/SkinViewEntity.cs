/*
 * Holds the display data for one skin in four string properties, each a plain get/set over its own
 * private field with no checks, so every value is null until a caller assigns it.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 皮肤的视图实体
    /// </summary>
    class SkinViewEntity : ViewEntityBase
    {
        /// <summary>
        /// Sets no values of its own; callers fill the properties after construction.
        /// </summary>
        public SkinViewEntity()
        {
        }

        private string _SkinName;

        /// <summary>
        /// 皮肤名称
        /// </summary>
        public string SkinName
        {
            get { return _SkinName; }
            set { _SkinName = value; }
        }
        /// <summary>
        /// Code and name are separate strings, and nothing here ties one to the other or enforces
        /// uniqueness.
        /// </summary>
        private string _SkinCode;
        /// <summary>
        /// 皮肤编码
        /// </summary>
        public string SkinCode
        {
            get { return _SkinCode; }
            set { _SkinCode = value; }
        }
        private string _SkinFile;
        /// <summary>
        /// 皮肤文件
        /// </summary>
        public string SkinFile
        {
            get { return _SkinFile; }
            set { _SkinFile = value; }
        }

        private string _SkinPreImg;
        /// <summary>
        /// 皮肤预览图
        /// </summary>
        public string SkinPreImg
        {
            get { return _SkinPreImg; }
            set { _SkinPreImg = value; }
        }
    }
}
