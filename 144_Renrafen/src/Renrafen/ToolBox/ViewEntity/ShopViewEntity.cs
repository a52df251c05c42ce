/*
 * Carries one shop's display fields and credential fields between the shop settings code and its
 * views. Every property is a plain get/set over a backing field, with no checks.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 网店的视图实体
    /// </summary>
    class ShopViewEntity : ViewEntityBase
    {
        /// <summary>
        /// Defaults to 0 until assigned. The shop list mapping fills it from
        /// ShopConfig.GetTimeout().
        /// </summary>
        private int _ShopId;
        /// <summary>
        /// 网店编号（Sys_shop.id）
        /// </summary>
        public int ShopId
        {
            get { return _ShopId; }
            set { _ShopId = value; }
        }

        private int _SysId;
        /// <summary>
        /// 平台编号
        /// </summary>
        public int SysId
        {
            get { return _SysId; }
            set { _SysId = value; }
        }

        private string _SysName;
        /// <summary>
        /// 平台名称
        /// </summary>
        public string SysName
        {
            get { return _SysName; }
            set { _SysName = value; }
        }

        /// <summary>
        /// Stores the Image reference exactly as given. This class neither copies it nor disposes
        /// it.
        /// </summary>
        private System.Drawing.Image _SysImg;
        /// <summary>
        /// 平台图标
        /// </summary>
        public System.Drawing.Image SysImg
        {
            get { return _SysImg; }
            set { _SysImg = value; }
        }

        private string _ShopName;
        /// <summary>
        /// 网店名称
        /// </summary>
        public string ShopName
        {
            get { return _ShopName; }
            set { _ShopName = value; }
        }

        private string _Acount;
        /// <summary>
        /// 网店账号
        /// </summary>
        public string Acount
        {
            get { return _Acount; }
            set { _Acount = value; }
        }

        /// <summary>
        /// AppKey, AppSecret, AwsSecret, AuthCode, RefreshCode and ShopKey are not assigned by the
        /// shop list mapping in ShopSetView, so entities built there keep them null.
        /// </summary>
        private string _AppKey;
        /// <summary>
        /// AppKey
        /// </summary>
        public string AppKey
        {
            get { return _AppKey; }
            set { _AppKey = value; }
        }

        private string _AppSecret;
        /// <summary>
        /// AppSecret
        /// </summary>
        public string AppSecret
        {
            get { return _AppSecret; }
            set { _AppSecret = value; }
        }

        private string _AwsSecret;
        /// <summary>
        /// AWS密钥
        /// </summary>
        public string AwsSecret
        {
            get { return _AwsSecret; }
            set { _AwsSecret = value; }
        }

        private string _AuthCode;
        /// <summary>
        /// 授权码
        /// </summary>
        public string AuthCode
        {
            get { return _AuthCode; }
            set { _AuthCode = value; }
        }

        private string _RefreshCode;
        /// <summary>
        /// 刷新授权码
        /// </summary>
        public string RefreshCode
        {
            get { return _RefreshCode; }
            set { _RefreshCode = value; }
        }

        private string _ShopKey;
        /// <summary>
        /// 网店的店铺标识
        /// </summary>
        public string ShopKey
        {
            get { return _ShopKey; }
            set { _ShopKey = value; }
        }

        /// <summary>
        /// Also left null by the shop list mapping.
        /// </summary>
        private string _Remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; }
        }

        /// <summary>
        /// Filled from ShopConfig.GetDescription() when the shop list is built, so what it reads
        /// depends on what that method returns.
        /// </summary>
        private string _StateInfo;
        /// <summary>
        /// 状态信息，空表示正常
        /// </summary>
        public string StateInfo
        {
            get { return _StateInfo; }
            set { _StateInfo = value; }
        }

        /// <summary>
        /// The shop list mapping does not set this, so it keeps the int default of 0, which the
        /// summary treats as no error.
        /// </summary>
        private int _ErrCode;
        /// <summary>
        /// 检验网店时的错误码，0表示没有错误
        /// </summary>
        public int ErrCode
        {
            get { return _ErrCode; }
            set { _ErrCode = value; }
        }

        /// <summary>
        /// False unless assigned. The shop list mapping does not assign it.
        /// </summary>
        private bool _HasExpiryInfo;
        /// <summary>
        /// 授权码是否带有过期信息
        /// </summary>
        public bool HasExpiryInfo
        {
            get { return _HasExpiryInfo; }
            set { _HasExpiryInfo = value; }
        }
    }
}
