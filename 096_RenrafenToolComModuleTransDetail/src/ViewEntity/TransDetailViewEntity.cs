using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.TransDetail.ViewEntity
{
    #region 系统枚举
    /// <summary>
    /// The numbers are platform codes and have gaps, so keep the explicit values; None at 0 is also
    /// the default of an unset field.
    /// </summary>
    public enum SysEnum //系统类型
    {
        None = 0,

        Taobao = 1,

        Paipai = 2,

        Alibaba = 7,

        Jingdong = 9,

        PinDD = 26,
    }
    #endregion

    /// <summary>
    /// 转价状态
    /// </summary>
    internal enum TransResultStateEnum
    {
        /// <summary>
        /// 全部
        /// </summary>
        All,
        /// <summary>
        /// 成功
        /// </summary>
        TransSuccess,
        /// <summary>
        /// 失败
        /// </summary>
        TransFail
    }
}
