/*
 * Gathers the settings objects behind the main view into one holder. Exit and back-data settings
 * are properties, while the download options, the smart filter view and a ThreadSettings profile
 * use get and set methods. It creates none of them, so each is null until a caller assigns it.
 */
using Downloads;
using Renrafen.ToolBox.Common;
using Filtering;
using App.Settings;

namespace Navigation
{
    class MainViewModel : ViewEntityBase
    {
        ExitAppSettings exitApp;
        public ExitAppSettings ExitApp
        {
            get { return exitApp; }
            set { exitApp = value; }
        }
        BackDataSettings backData;
        public BackDataSettings BackData
        {
            get { return backData; }
            set { backData = value; }
        }
        /// <summary>
        /// Holds the same DownloadOptions instance the caller passes in, so later changes to that
        /// object show up here.
        /// </summary>
        DownloadOptions downloadOptions;
        public DownloadOptions GetDownloadOptions() { return downloadOptions; }
        public void SetDownloadOptions(DownloadOptions value) { downloadOptions = value; }
        SmartFilterView smartFilter;
        public SmartFilterView GetSmartFilter() { return smartFilter; }
        public void SetSmartFilter(SmartFilterView value) { smartFilter = value; }
        ThreadSettings extraProfile;
        public ThreadSettings GetExtraProfile() { return extraProfile; }
        public void SetExtraProfile(ThreadSettings value) { extraProfile = value; }
    }
}
