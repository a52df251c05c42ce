using System.Web;

namespace Renrafen.Tool.ComModule.ItemCheck.ViewEntity
{
    /// <summary>
    /// 自定义属性值类型
    /// </summary>
    public enum PropertyValueTypeEnum
    {
        
        /// <summary>
        /// 下拉选择
        /// </summary>
        Select = 0,
        /// <summary>
        /// 复选框
        /// </summary>
        Checkbox = 1,
        /// <summary>
        /// 文本框
        /// </summary>
        Input = 2,
        /// <summary>
        /// 文件域
        /// </summary>
        FileInput=3,
    }
}
