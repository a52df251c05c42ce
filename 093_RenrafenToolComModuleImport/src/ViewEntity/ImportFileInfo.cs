using Renrafen.Tool.ComModule.Import.ViewEntity;

namespace Renrafen.Tool.ComModule.Import.ViewEntity
{
    /// <summary>
    /// 文件信息
    /// </summary>
    class ImportFileInfo
    {

        /// <summary>
        /// Source marketplace of the file, as a SysEnum value, where none is 0 and Error is -1.
        /// </summary>
        public SysEnum sysEnum { get; set; }

        /// <summary>
        /// 文件名称
        /// </summary>
        public string sourcefileName { get; set; }

        /// <summary>
        /// 图片总目录
        /// </summary>
        public string sourcePhotoFolder { get; set; }
        /// <summary>
        /// 临时文件目录
        /// </summary>
        public string tempPhotoFolder { get; set; }
    }
}
