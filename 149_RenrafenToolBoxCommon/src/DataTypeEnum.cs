namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 数据库中各种类型字段的取值
    /// </summary>
    /// <remarks>
    /// The values are the codes that the sibling copies of the same transfer code write as plain
    /// numbers (096 TransTaobaoToPaipaiService / TransOtherToPaipaiService: Taobao-format source
    /// system 1, Paipai 2, a transferred item State 2 and Synchstate 1, a sell property Valuetype 1,
    /// yes "1").
    /// </remarks>
    public static class DataTypeEnum
    {
        /// <summary>
        /// 网店类型
        /// </summary>
        public enum ShopType
        {
            /// <summary>
            /// 拍拍
            /// </summary>
            ShopTypePaiPai = 2,
        }

        /// <summary>
        /// 系统（平台）编号，即 Sysid
        /// </summary>
        public enum SysInterfaceTypeEnum
        {
            /// <summary>
            /// 甩手掌柜自身的数据（淘宝格式）
            /// </summary>
            InterfaceRenrafen = 1,

            /// <summary>
            /// 拍拍
            /// </summary>
            InterfacePaiPai = 2,
        }

        /// <summary>
        /// 属性值类型（Valuetype）
        /// </summary>
        public enum PropertyValueTypeEnum
        {
            /// <summary>
            /// 颜色（销售属性）
            /// </summary>
            isColor = 1,
        }

        /// <summary>
        /// 是否
        /// </summary>
        public enum YesOrNo
        {
            /// <summary>
            /// 是
            /// </summary>
            Yes = 1,
        }

        /// <summary>
        /// 商品状态（State）
        /// </summary>
        public enum ItemStateEnum
        {
            /// <summary>
            /// 转换得到、待发布
            /// </summary>
            Transfering = 2,
        }

        /// <summary>
        /// 同步状态（Synchstate）
        /// </summary>
        public enum SynchStateEnum
        {
            /// <summary>
            /// 未同步到网店
            /// </summary>
            SynchroFail = 1,
        }
    }
}
