/*
 * Maps the application's user settings between the configuration store and a MainViewModel made of
 * five section objects. Every setting reads through GetConfig with a file key, a group key, an
 * item key and a default, all taken from the string table, and writes through SetConfig with the
 * value's text. GetSetViewEntity fills fresh section objects from these reads, and
 * SaveSetViewEntity copies a view back, writing one config entry per setting. Both methods cover
 * the same fourteen settings.
 */
using ExitApp;
using BackData;
using Downloads;
using Filtering;
using App.Settings;
using Navigation;
using ExitSettings;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;



namespace SystemSettingsServices
{
    /// <summary>
    /// 软件设置
    /// </summary>
    class SystemSettingsService : IExitSettingsService, IServiceBase
    {
        /// <summary>
        /// 获取设置项
        /// </summary>
        public MainViewModel GetSetViewEntity()
        {
            ExitAppSettings exitApp = new  ExitAppSettings();
            BackDataSettings backData = new  BackDataSettings();
            DownloadOptions download = new  DownloadOptions();
            SmartFilterView smartFilter = new  SmartFilterView();
            ThreadSettings thread = new  ThreadSettings();
            MainViewModel view = new  MainViewModel();
            // ExitApp and BackData are set as properties, the other three sections through setter
            // methods, and SaveSetViewEntity reads them back through the matching getters.
            view.ExitApp = exitApp;
            view.BackData = backData;
            view.SetDownloadOptions( download);
            view.SetSmartFilter( smartFilter);
            view.SetExtraProfile( thread);
            // Each property read below is a separate GetConfig call on the store; nothing is
            // cached, so the view holds the stored values as of this call.
            exitApp.SetSelectOpeWhenExit( SelectOpeWhenExit);
            exitApp.SetNoRemindNextTimeWhenExit( NoRemindNextTimeWhenExit);
            backData.SetAlertBackWhenExit( AlertBackWhenExit);
            backData.SetAlertBackWhenExitInterval( AlertBackWhenExitInterval);
            download.DownloadSeepUp = DownloadSeepUp;
            download.KeepHighQuality = KeepHighQuality;
            download.SaveInOneDirectory = SaveInOneDirectory;
            download.FirstMianPic = FirstMianPic;
            download.SellProperyPic = SellProperyPic;
            smartFilter.SmartFilter = SmartFilter;
            thread.MaxThreadNum = MaxThreadNum;
            thread.SNATCH = SNATCH;
            // The ready state has no property of its own and is stored under a separate item key,
            // read through GetSnatchFlag.
            thread.SetReady( GetSnatchFlag());
            thread.SNATCHJD = SNATCHJD;
            return view;
        }

        /// <summary>
        /// 保存设置项
        /// </summary>
        /// <param name="view"></param>
        public void SaveSetViewEntity( MainViewModel view)
        {
            // A null view writes nothing; below, each null section is skipped as well, leaving
            // that section's stored values unchanged.
            if (view == null)
            {
                return;
            }
            ExitAppSettings exitApp = view.ExitApp;
            if (exitApp != null)
            {
                // Every assignment in this method is an immediate SetConfig write, one store call
                // per setting, not a batched save.
                NoRemindNextTimeWhenExit = exitApp.GetNoRemindNextTimeWhenExit();
                SelectOpeWhenExit = exitApp.GetSelectOpeWhenExit();
            }
            BackDataSettings backData = view.BackData;
            if (backData != null)
            {
                AlertBackWhenExit = backData.GetAlertBackWhenExit();
                AlertBackWhenExitInterval = backData.GetAlertBackWhenExitInterval();
            }
            // Download options come from GetDownloadOptions, the counterpart of SetDownloadOptions
            // in GetSetViewEntity.
            DownloadOptions download = view.GetDownloadOptions();
            if (download != null)
            {
                DownloadSeepUp = download.DownloadSeepUp;
                KeepHighQuality = download.KeepHighQuality;
                SaveInOneDirectory = download.SaveInOneDirectory;
                FirstMianPic = download.FirstMianPic;
                SellProperyPic = download.SellProperyPic;
            }
            SmartFilterView smartFilter = view.GetSmartFilter();
            if (smartFilter != null)
            {
                SmartFilter = smartFilter.SmartFilter;
            }
            ThreadSettings thread = view.GetExtraProfile();
            if (thread != null)
            {
                MaxThreadNum = thread.MaxThreadNum;
                SNATCH = thread.SNATCH;
                // Counterpart of SetReady in GetSetViewEntity: the ready state goes to the
                // separate snatch-flag item.
                SetSnatchFlag( thread.IsReady());
                SNATCHJD = thread.SNATCHJD;
            }
        }

        /// <summary>
        /// 智能过滤标题
        /// </summary>
        public bool SmartFilter
        {
            get
            {
                // The stored text is converted with DataConvert.ToBoolean. This first key is
                // shared with the download and thread settings, while the exit and backup settings
                // use another file key.
                return DataConvert.ToBoolean(GetConfig(Resources2.StringTable.GetText2(1728), Resources2.StringTable.GetText2(45156), Resources2.StringTable.GetText2(45178), Resources2.StringTable.GetText2(23216)));
            }
            set
            {
                // bool.ToString() yields "True" or "False"; ToLower stores "true" or "false".
                SetConfig(Resources2.StringTable.GetText2(1728), Resources2.StringTable.GetText2(45156), Resources2.StringTable.GetText2(45178), value.ToString().ToLower());
            }
        }

        /// <summary>
        /// 采集清晰大图
        /// </summary>
        public bool KeepHighQuality
        {
            get 
            {
                // Shares its file and group keys with the other download options, which differ
                // only in item key and default.
                return DataConvert.ToBoolean(GetConfig(Resources2.StringTable.GetText2(1728), Resources2.StringTable.GetText2(45204), Resources2.StringTable.GetText2(45220), Resources2.StringTable.GetText2(23216)));
            }
            set
            {
                SetConfig(Resources2.StringTable.GetText2(1728), Resources2.StringTable.GetText2(45204), Resources2.StringTable.GetText2(45220), value.ToString().ToLower());
            }
        }

        /// <summary>
        /// 下载加速
        /// </summary>
        public bool DownloadSeepUp
        {
            get
            {
                // Passes a different default entry (fourth argument) than the other download
                // flags.
                return DataConvert.ToBoolean(GetConfig(Resources2.StringTable.GetText2(1728), Resources2.StringTable.GetText2(45204), Resources2.StringTable.GetText2(45254), Resources2.StringTable.GetText2(23114)));
            }
            set
            {
                SetConfig(Resources2.StringTable.GetText2(1728), Resources2.StringTable.GetText2(45204), Resources2.StringTable.GetText2(45254), value.ToString().ToLower());
            }
        }

        /// <summary>
        /// 保存到同一文件夹
        /// </summary>
        public bool SaveInOneDirectory
        {
            get
            {
                return DataConvert.ToBoolean(GetConfig(Resources2.StringTable.GetText2(1728), Resources2.StringTable.GetText2(45204), Resources2.StringTable.GetText2(45286), Resources2.StringTable.GetText2(23216)));
            }
            set
            {
                SetConfig(Resources2.StringTable.GetText2(1728), Resources2.StringTable.GetText2(45204), Resources2.StringTable.GetText2(45286), value.ToString().ToLower());
            }
        }

        /// <summary>
        /// 采集首图
        /// </summary>
        public bool FirstMianPic
        {
            get
            {
                return DataConvert.ToBoolean(GetConfig(Resources2.StringTable.GetText2(1728), Resources2.StringTable.GetText2(45204), Resources2.StringTable.GetText2(45326), Resources2.StringTable.GetText2(23216)));
            }
            set
            {
                SetConfig(Resources2.StringTable.GetText2(1728), Resources2.StringTable.GetText2(45204), Resources2.StringTable.GetText2(45326), value.ToString().ToLower());
            }
        }

        /// <summary>
        /// 采集宝贝属性图
        /// </summary>
        public bool SellProperyPic
        {
            get
            {
                return DataConvert.ToBoolean(GetConfig(Resources2.StringTable.GetText2(1728), Resources2.StringTable.GetText2(45204), Resources2.StringTable.GetText2(45354), Resources2.StringTable.GetText2(23216)));
            }
            set
            {
                SetConfig(Resources2.StringTable.GetText2(1728), Resources2.StringTable.GetText2(45204), Resources2.StringTable.GetText2(45354), value.ToString().ToLower());
            }
        }

        /// <summary>
        ///关闭软件时操作
        /// </summary>
        public int SelectOpeWhenExit
        {
            get 
            {
                // Read as an int through DataConvert.ToInt; the setter stores value.ToString(), so
                // 2 is written as "2" and read back as 2.
                return DataConvert.ToInt(GetConfig(Resources2.StringTable.GetText2(1750), Resources2.StringTable.GetText2(45386), Resources2.StringTable.GetText2(45404), Resources2.StringTable.GetText2(23594)));
            }
            set 
            {
                // Written as plain integer text with no range check.
                SetConfig(Resources2.StringTable.GetText2(1750), Resources2.StringTable.GetText2(45386), Resources2.StringTable.GetText2(45404), value.ToString());
            }
        }

        /// <summary>
        ///关闭软件时下次不再出现该提示
        /// </summary>
        public bool NoRemindNextTimeWhenExit
        {
            get 
            {
                return DataConvert.ToBoolean(GetConfig(Resources2.StringTable.GetText2(1750), Resources2.StringTable.GetText2(45386), Resources2.StringTable.GetText2(45426), Resources2.StringTable.GetText2(23216)));
            }
            set
            {
                // Unlike most boolean setters here, this one skips ToLower, so the stored text is
                // "True" or "False".
                SetConfig(Resources2.StringTable.GetText2(1750), Resources2.StringTable.GetText2(45386), Resources2.StringTable.GetText2(45426), value.ToString());
            }
        }

        /// <summary>
        /// 退出时备份提醒
        /// </summary>
        public bool AlertBackWhenExit
        {
            get
            {
                return DataConvert.ToBoolean(GetConfig(Resources2.StringTable.GetText2(1750), Resources2.StringTable.GetText2(45462), Resources2.StringTable.GetText2(45482), Resources2.StringTable.GetText2(23114)));
            }
            set
            {
                // Also stored without ToLower; its getter passes the same default entry as
                // DownloadSeepUp rather than the one used by most flags.
                SetConfig(Resources2.StringTable.GetText2(1750), Resources2.StringTable.GetText2(45462), Resources2.StringTable.GetText2(45482), value.ToString());
            }
        }

        /// <summary>
        /// 间隔时间
        /// </summary>
        public int AlertBackWhenExitInterval
        {
            get
            {
                // Shares its file and group keys with AlertBackWhenExit; its default entry is not
                // used by any other setting here.
                return DataConvert.ToInt(GetConfig(Resources2.StringTable.GetText2(1750), Resources2.StringTable.GetText2(45462), Resources2.StringTable.GetText2(45504), Resources2.StringTable.GetText2(45542)));
            }
            set
            {
                SetConfig(Resources2.StringTable.GetText2(1750), Resources2.StringTable.GetText2(45462), Resources2.StringTable.GetText2(45504), value.ToString());
            }
        }

        /// <summary>
        /// 最大线程数
        /// </summary>
        public int MaxThreadNum
        {
            get
            {
                // Same int round trip as SelectOpeWhenExit: setting 5 stores "5", and nothing here
                // bounds the value.
                return DataConvert.ToInt(GetConfig(Resources2.StringTable.GetText2(1728), Resources2.StringTable.GetText2(45548), Resources2.StringTable.GetText2(45576), Resources2.StringTable.GetText2(38814)));
            }
            set
            {
                SetConfig(Resources2.StringTable.GetText2(1728), Resources2.StringTable.GetText2(45548), Resources2.StringTable.GetText2(45576), value.ToString());
            }
        }

        /// <summary>
        /// 快照地址是否优先旺铺地址
        /// </summary>
        public bool SNATCH
        {
            get
            {
                // SNATCH, the snatch flag and SNATCHJD share their file and group keys with
                // MaxThreadNum and differ by item key.
                return DataConvert.ToBoolean(GetConfig(Resources2.StringTable.GetText2(1728), Resources2.StringTable.GetText2(45548), Resources2.StringTable.GetText2(45604), Resources2.StringTable.GetText2(23216)));
            }
            set
            {
                SetConfig(Resources2.StringTable.GetText2(1728), Resources2.StringTable.GetText2(45548), Resources2.StringTable.GetText2(45604), value.ToString().ToLower());
            }
        }

        /// <summary>
        /// Exposed as a method pair rather than a property; ThreadSettings carries it as its ready
        /// state.
        /// </summary>
        public bool GetSnatchFlag()
        {
            return DataConvert.ToBoolean(GetConfig(Resources2.StringTable.GetText2(1728), Resources2.StringTable.GetText2(45548), Resources2.StringTable.GetText2(45638), Resources2.StringTable.GetText2(23216)));
        }

        public void SetSnatchFlag(bool value)
        {
            // Writes "true" or "false" in lower case, like the other flags in this group.
            SetConfig(Resources2.StringTable.GetText2(1728), Resources2.StringTable.GetText2(45548), Resources2.StringTable.GetText2(45638), value.ToString().ToLower());
        }

        /// <summary>
        /// 详细地址是否优先旺铺地址
        /// </summary>
        public bool SNATCHJD
        {
            get
            {
                // Same shape as SNATCH, with its own item key.
                return DataConvert.ToBoolean(GetConfig(Resources2.StringTable.GetText2(1728), Resources2.StringTable.GetText2(45548), Resources2.StringTable.GetText2(45664), Resources2.StringTable.GetText2(23216)));
            }
            set
            {
                SetConfig(Resources2.StringTable.GetText2(1728), Resources2.StringTable.GetText2(45548), Resources2.StringTable.GetText2(45664), value.ToString().ToLower());
            }
        }

        /// <summary>
        /// Single read path for every setting: the file, group and item keys pick the entry, and
        /// defVal is handed to ToolServer.ConfigData.GetUserConfig as the fallback text.
        /// </summary>
        private string GetConfig(string file, string group, string item, string defVal)
        {
            return ToolServer.ConfigData.GetUserConfig(file, group, item, defVal);
        }

        /// <summary>
        /// Single write path; value is the text form prepared by each setter, so whether it is
        /// lower-case is decided there.
        /// </summary>
        private void SetConfig(string file, string group, string item, string value)
        {
            ToolServer.ConfigData.SetUserConfig(file, group, item, value);
        }
    }
}
