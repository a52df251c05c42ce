namespace Renrafen.ToolBox.Business.IService
{
    /// <summary>
    /// The same addresses under the names the older classes use (the field names of the main part).
    /// </summary>
    public static partial class DomainSetting
    {
        /// <summary>
        /// Same as SopUrl.
        /// </summary>
        public static string SOP
        {
            get { return _Sop; }
            set { _Sop = value; }
        }

        /// <summary>
        /// Same as WebUrl.
        /// </summary>
        public static string WWW
        {
            get { return _WWW; }
            set { _WWW = value; }
        }

        /// <summary>
        /// Same as SjUrl.
        /// </summary>
        public static string SJ
        {
            get { return _SJ; }
            set { _SJ = value; }
        }

        /// <summary>
        /// Same as MainSiteUrl.
        /// </summary>
        public static string RENRAFEN
        {
            get { return _RENRAFEN; }
            set { _RENRAFEN = value; }
        }

        /// <summary>
        /// Same as ServiceHostUrl.
        /// </summary>
        public static string Fuwu
        {
            get { return _Fuwu; }
            set { _Fuwu = value; }
        }
    }
}
