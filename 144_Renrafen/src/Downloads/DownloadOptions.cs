/*
 * Carries five independent on/off download choices as bool properties backed by fields. No setter
 * validates its value or touches another option, so each one stays false until it is set.
 */
using Renrafen.ToolBox.Common;

namespace Downloads
{
    class DownloadOptions:ViewEntityBase
    {
        bool keepHighQuality;
        public bool KeepHighQuality
        {
            get { return keepHighQuality; }
            set { keepHighQuality = value; }
        }
        bool saveInOneDirectory;
        public bool SaveInOneDirectory
        {
            get { return saveInOneDirectory; }
            set { saveInOneDirectory = value; }
        }
        /// <summary>
        /// Exposed through the property named DownloadSeepUp, so bindings and callers must use that
        /// name rather than the field's.
        /// </summary>
        bool downloadSpeedUp;
        public bool DownloadSeepUp
        {
            get { return downloadSpeedUp; }
            set { downloadSpeedUp = value; }
        }
        bool firstMainPic;
        public bool FirstMianPic
        {
            get { return firstMainPic; }
            set { firstMainPic = value; }
        }
        bool sellPropertyPic;
        public bool SellProperyPic
        {
            get { return sellPropertyPic; }
            set { sellPropertyPic = value; }
        }
    }
}
