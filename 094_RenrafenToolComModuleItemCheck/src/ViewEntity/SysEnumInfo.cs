using System.Web;

namespace Renrafen.Tool.ComModule.ItemCheck.ViewEntity
{
    /// <summary>
    /// 系统本身所带有的枚举类型
    /// </summary>
    public enum SysEnumInfo
    {
        /// <summary>
        /// none
        /// </summary>
        none=0,

        /// <summary>
        /// 淘宝
        /// </summary>
        Taobao = 1,

        /// <summary>
        /// 拍拍
        /// </summary>
        Paipai = 2,


    }
}
