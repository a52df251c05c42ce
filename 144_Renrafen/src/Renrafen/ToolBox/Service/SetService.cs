/*
 * Maps the settings dialog's view entities to per-user config values and back, with no database or
 * platform calls. Each setting is a property whose getter reads one config key with a default and
 * converts it, and whose setter writes the value back as text. GetSetViewEntity reads every
 * property into fresh view entities, and SaveSetViewEntity writes back only the groups that are
 * present. All reads and writes go through the two private ConfigData wrappers at the end.
 */
using System;

using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.ViewEntity;


namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 系统设置服务层，为表示层提供服务
    /// 此服务不操作数据库，也不调用平台，直接操作配置文件.
    /// </summary>
    class SetService : ISetService, IServiceBase
    {
        #region ISetService 成员

        /// <summary>
        /// 获取当前设置信息实体
        /// </summary>
        /// <returns>当前设置信息实体</returns>
        public SetViewEntity GetSetViewEntity()
        {
            // Fresh entities are built on every call, so edits to a returned object affect config
            // only when it is passed to SaveSetViewEntity.
            ExitAppViewEntity exitApp = new ExitAppViewEntity();
            BackDataViewEntity backData = new BackDataViewEntity();
            PicSetDataViewEntity picSetData = new PicSetDataViewEntity();
            Business.ViewEntity.FilterSetDataViewEntity filterSetData = new Business.ViewEntity.FilterSetDataViewEntity();
            Business.ViewEntity.ToolSpeedSetDataViewEntity toolSpeedSetData = new Business.ViewEntity.ToolSpeedSetDataViewEntity();

            SetViewEntity setViewEntity = new SetViewEntity();
            setViewEntity.ExitApp = exitApp;
            setViewEntity.BackData = backData;
            setViewEntity.PicSetData = picSetData;
            setViewEntity.FilterSetData = filterSetData;
            setViewEntity.ToolSpeedSetData = toolSpeedSetData;

            // Each property read goes back to the config store; this class keeps no cached copy.
            exitApp.SelectOpe = this.SelectOpeWhenExit;
            exitApp.NoRemindNextTime = this.NoRemindNextTimeWhenExit;

            backData.AlertBackWhenExit = this.AlertBackWhenExit;
            backData.Interval = this.AlertBackWhenExitInterval;

            picSetData.DownloadSeepUp = this.DownloadSeepUp;
            picSetData.KeepHighQuality = this.KeepHighQuality;
            picSetData.SaveInOneDirectory = this.SaveInOneDirectory;
            picSetData.FirstMianPic = this.FirstMianPic;
            picSetData.SellProperyPic = this.SellProperyPic;
            
            filterSetData.SmartFilter = this.SmartFilter;

            toolSpeedSetData.MaxThreadNum = this.MaxThreadNum;
            toolSpeedSetData.SNATCH = this.SNATCH;
            toolSpeedSetData.COPYTOALIBABA = this.COPYTOALIBABA;
            toolSpeedSetData.SNATCHJD = this.SNATCHJD;

            return setViewEntity;
        }

        /// <summary>
        /// 保存当前设置信息实体
        /// </summary>
        /// <param name="setViewEntity">当前设置信息实体</param>
        public void SaveSetViewEntity(SetViewEntity setViewEntity)
        {
            // A null entity is ignored, and no setting is written.
            if (setViewEntity == null)
            {
                return;
            }

            ExitAppViewEntity exitApp = setViewEntity.ExitApp;
            // A null sub-entity skips its whole group, so those settings keep their stored values.
            if (exitApp != null)
            {
                this.NoRemindNextTimeWhenExit = exitApp.NoRemindNextTime;
                this.SelectOpeWhenExit = exitApp.SelectOpe;
            }

            BackDataViewEntity backData = setViewEntity.BackData;
            if (backData != null)
            {
                this.AlertBackWhenExit = backData.AlertBackWhenExit;
                this.AlertBackWhenExitInterval = backData.Interval;
            }

            PicSetDataViewEntity picSetData = setViewEntity.PicSetData;
            if (picSetData != null)
            {
                this.DownloadSeepUp = picSetData.DownloadSeepUp;
                this.KeepHighQuality = picSetData.KeepHighQuality;
                this.SaveInOneDirectory = picSetData.SaveInOneDirectory;
                this.FirstMianPic = picSetData.FirstMianPic;
                this.SellProperyPic = picSetData.SellProperyPic;
            }

            Business.ViewEntity.FilterSetDataViewEntity filterSetData = setViewEntity.FilterSetData;
            if (filterSetData != null)
            {
                this.SmartFilter = filterSetData.SmartFilter;
            }

            Business.ViewEntity.ToolSpeedSetDataViewEntity toolSpeedSetData = setViewEntity.ToolSpeedSetData;
            if (toolSpeedSetData != null)
            {
                this.MaxThreadNum = toolSpeedSetData.MaxThreadNum;
                this.SNATCH = toolSpeedSetData.SNATCH;
                this.COPYTOALIBABA = toolSpeedSetData.COPYTOALIBABA;
                this.SNATCHJD = toolSpeedSetData.SNATCHJD;
            }
        }

        #endregion

        #region 智能筛选
        /// <summary>
        /// 智能筛选
        /// </summary>
        public bool SmartFilter
        {
            get
            {
                // Default false. Writes in the AppConfig group store lowercase "true"/"false".
                return Renrafen.CommonUtil.DataConvert.ToBoolean(GetUserConfig("AppConfig", "FilterSet", "SmartFilter", "false"));
            }
            set
            {
                SetUserConfig("AppConfig", "FilterSet", "SmartFilter", value.ToString().ToLower());
            }
        }
        #endregion

        #region 图片设置
        /// <summary>
        /// 是否保持高清
        /// </summary>
        public bool KeepHighQuality
        {
            get
            {
                return Renrafen.CommonUtil.DataConvert.ToBoolean(GetUserConfig("AppConfig", "PicSet", "KeepHighQuality", "false"));
            }
            set
            {
                SetUserConfig("AppConfig", "PicSet", "KeepHighQuality", value.ToString().ToLower());
            }
        }

        /// <summary>
        /// 下载时格式及大小
        /// </summary>
        public bool DownloadSeepUp
        {
            get
            {
                // The only picture setting whose default is "true".
                return Renrafen.CommonUtil.DataConvert.ToBoolean(GetUserConfig("AppConfig", "PicSet", "DownloadSeepUp", "true"));
            }
            set
            {
                SetUserConfig("AppConfig", "PicSet", "DownloadSeepUp", value.ToString().ToLower());
            }
        }

        /// <summary>
        /// 是否存于一个文件夹中
        /// </summary>
        public bool SaveInOneDirectory
        {
            get
            {
                return Renrafen.CommonUtil.DataConvert.ToBoolean(GetUserConfig("AppConfig", "PicSet", "SaveInOneDirectory", "false"));
            }
            set
            {
                SetUserConfig("AppConfig", "PicSet", "SaveInOneDirectory", value.ToString().ToLower());
            }
        }

        /// <summary>
        /// 主图第一张图与详情首图相同
        /// </summary>
        public bool FirstMianPic
        {
            get
            {
                return Renrafen.CommonUtil.DataConvert.ToBoolean(GetUserConfig("AppConfig", "PicSet", "FirstMianPic", "false"));
            }
            set
            {
                SetUserConfig("AppConfig", "PicSet", "FirstMianPic", value.ToString().ToLower());
            }
        }

        /// <summary>
        /// 下载时保留销售属性所带的图片
        /// </summary>
        public bool SellProperyPic
        {
            get
            {
                return Renrafen.CommonUtil.DataConvert.ToBoolean(GetUserConfig("AppConfig", "PicSet", "SellProperyPic", "false"));
            }
            set
            {
                SetUserConfig("AppConfig", "PicSet", "SellProperyPic", value.ToString().ToLower());
            }
        }
        #endregion

        /// <summary>
        /// 退出前选择的操作
        /// </summary>
        public int SelectOpeWhenExit
        {
            get
            {
                // Read from the Basic group and converted with ToInt; the default "0" gives 0.
                return Renrafen.CommonUtil.DataConvert.ToInt(GetUserConfig("Basic", "ExitApp", "selectOpe", "0"));
            }
            set
            {
                SetUserConfig("Basic", "ExitApp", "selectOpe", value.ToString());
            }
        }

        /// <summary>
        /// 退出前不再提醒下次
        /// </summary>
        public bool NoRemindNextTimeWhenExit
        {
            get
            {
                return Renrafen.CommonUtil.DataConvert.ToBoolean(GetUserConfig("Basic", "ExitApp", "noRemindNextTime", "false"));
            }
            set
            {
                // Basic group values are stored with value.ToString() and are not lowercased,
                // unlike the AppConfig group.
                SetUserConfig("Basic", "ExitApp", "noRemindNextTime", value.ToString());
            }
        }

        /// <summary>
        /// 退出前提醒备份
        /// </summary>
        public bool AlertBackWhenExit
        {
            get
            {
                // Default true, so the backup reminder is on until the user turns it off.
                return Renrafen.CommonUtil.DataConvert.ToBoolean(GetUserConfig("Basic", "BackData", "alertBack", "true"));
            }
            set
            {
                SetUserConfig("Basic", "BackData", "alertBack", value.ToString());
            }
        }

        /// <summary>
        /// 备份间隔
        /// </summary>
        public int AlertBackWhenExitInterval
        {
            get
            {
                // Default 7 when the key has never been stored.
                return Renrafen.CommonUtil.DataConvert.ToInt(GetUserConfig("Basic", "BackData", "alertBackInterval", "7"));
            }
            set
            {
                SetUserConfig("Basic", "BackData", "alertBackInterval", value.ToString());
            }
        }

        #region 工具加速设置
        /// <summary>
        /// 最大线程数量
        /// </summary>
        public int MaxThreadNum
        {
            get
            {
                // Default of 5 threads when the key is absent; the setter writes whatever integer
                // is given, with no range check here.
                return Renrafen.CommonUtil.DataConvert.ToInt(GetUserConfig("AppConfig", "ToolSpeedSet", "MaxThreadNum", "5"));
            }
            set
            {
                SetUserConfig("AppConfig", "ToolSpeedSet", "MaxThreadNum", value.ToString());
            }
        }

        /// <summary>
        /// 采集工具加速
        /// </summary>
        public bool SNATCH
        {
            get
            {
                // The stored key name, "SnatchToolSpeed", differs from the property name.
                return Renrafen.CommonUtil.DataConvert.ToBoolean(GetUserConfig("AppConfig", "ToolSpeedSet", "SnatchToolSpeed", "false"));
            }
            set
            {
                SetUserConfig("AppConfig", "ToolSpeedSet", "SnatchToolSpeed", value.ToString().ToLower());
            }
        }

        /// <summary>
        /// 阿里巴巴工具加速
        /// </summary>
        public bool COPYTOALIBABA
        {
            get
            {
                // Stored under the key "CAToolSpeed".
                return Renrafen.CommonUtil.DataConvert.ToBoolean(GetUserConfig("AppConfig", "ToolSpeedSet", "CAToolSpeed", "false"));
            }
            set
            {
                SetUserConfig("AppConfig", "ToolSpeedSet", "CAToolSpeed", value.ToString().ToLower());
            }
        }

        /// <summary>
        /// 京东采集工具加速
        /// </summary>
        public bool SNATCHJD
        {
            get
            {
                // Stored under the key "SnatchJDToolSpeed".
                return Renrafen.CommonUtil.DataConvert.ToBoolean(GetUserConfig("AppConfig", "ToolSpeedSet", "SnatchJDToolSpeed", "false"));
            }
            set
            {
                SetUserConfig("AppConfig", "ToolSpeedSet", "SnatchJDToolSpeed", value.ToString().ToLower());
            }
        }
        #endregion

        #region About ConfigData
        /// <summary>
        /// 优先获取用户配置文件中的内容，如不存在用户配置文件，将读取软件配置文件中的内容。
        /// 如获取不到，则返回所提供的默认值
        /// </summary>
        /// <param name="sectionGroup">节点组</param>
        /// <param name="section">节点</param>
        /// <param name="configKey">Key</param>
        /// <param name="defautValue">默认值，如获取不到content则返回它</param>
        /// <returns>配置内容</returns>
        private string GetUserConfig(string sectionGroup, string section, string configKey, string defautValue)
        {
            // The default is passed to ConfigData, which uses it when no value is found.
            return Tool.ToolServer.ConfigData.GetUserConfig(sectionGroup, section, configKey, defautValue);
        }

        /// <summary>
        /// 设置本软件的用户配置，已存在则将被覆盖
        /// </summary>
        /// <param name="sectionGroup">节点组</param>
        /// <param name="section">节点</param>
        /// <param name="configKey">Key</param>
        /// <param name="value">值</param>
        private void SetUserConfig(string sectionGroup, string section, string configKey, string value)
        {
            // Writes through ConfigData.SetUserConfig at once, one key per call.
            Tool.ToolServer.ConfigData.SetUserConfig(sectionGroup, section, configKey, value);
        }
        #endregion
    }
}
