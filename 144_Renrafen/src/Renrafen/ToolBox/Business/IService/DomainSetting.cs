/*
 * Holds a set of base URLs as process-wide mutable settings. Each one is a private static string
 * with a default value, exposed through a public static get/set property. Because the class is
 * static, a setter changes the value that every later reader in the process sees. Nothing here
 * validates or normalizes an assigned string, so callers get back exactly what was last stored.
 * Being partial, the class can be extended with more settings elsewhere in the same assembly.
 */
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IService;

namespace Renrafen.ToolBox.Business.IService
{
    public  static partial class  DomainSetting
    {
        /// <summary>
        /// Every default ends with a slash. A value set without one is stored as given, so anything
        /// that appends a path must allow for either form.
        /// </summary>
        private static string _Sop = "http://sop.db.vendor.example/";
        public static string SopUrl
        {
            get { return _Sop; }
            set { _Sop = value; }
        }
        private static string _Service = "http://service.db.vendor.example/";
        public static string Service
        {
            get { return _Service; }
            set { _Service = value; }
        }
        private static string _WWW = "http://www.vendor.example/";
        public static string WebUrl
        {
            get { return _WWW; }
            set { _WWW = value; }
        }
        private static string _UPDATE = "http://update.vendor.example/";
        public static string UPDATE
        {
            get { return _UPDATE; }
            set { _UPDATE = value; }
        }
        private static string _SJ = "http://sj.db.vendor.example/";
        public static string SjUrl
        {
            get { return _SJ; }
            set { _SJ = value; }
        }
        private static string _RENRAFEN = "http://db.vendor.example/";
        public static string MainSiteUrl
        {
            get { return _RENRAFEN; }
            set { _RENRAFEN = value; }
        }
        private static string _YG = "http://yg.db.vendor.example/";


        public static string YxUrl
        {
            get { return _UPDATE; }
            set { _UPDATE = value; }
        }
        private static string _TP = "http://tp.vendor.example/";
        public static string TpUrl
        {
            get { return _TP; }
            set { _TP = value; }
        }
        private static string _Fenxi = "http://fenxi.vendor.example/";
        public static string AnalysisUrl
        {
            get { return _Fenxi; }
            set { _Fenxi = value; }
        }

        private static string _Fuwu = "http://fuwu.db.vendor.example/";

        public static string ServiceHostUrl
        {
            get { return _Fuwu; }
            set { _Fuwu = value; }
        }

        private static string _IMG = "http://static.img.vendor.example/";
        public static string IMG
        {
            get { return _IMG; }
            set { _IMG = value; }
        }

        private static string _CloudUrl = "http://203.0.113.10:801/";

        public static string CloudUrl
        {
            get { return _CloudUrl; }
            set { _CloudUrl = value; }
        }

        /// <summary>
        /// This default holds the same host string as _YG, but it is a separate field, so assigning
        /// OneKeyUpload leaves _YG unchanged.
        /// </summary>
        private static string _OneKeyUpload = "http://yg.db.vendor.example/";

        public static string OneKeyUpload
        {
            get { return _OneKeyUpload; }
            set { _OneKeyUpload = value; }
        }

        /// <summary>
        /// The default ends in "#/". Any text appended to it therefore lands in the fragment part
        /// of the URL rather than the path.
        /// </summary>
        private static string _TransPicUrl = "http://sj.db.vendor.example/#/";

        public static string TransPicUrl
        {
            get { return _TransPicUrl; }
            set { _TransPicUrl = value; }
        }
    }
}
