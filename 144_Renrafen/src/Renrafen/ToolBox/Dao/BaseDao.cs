/*
 * Base class that every Dao here derives from. It supplies the Session used for queries, built
 * fresh on each read from AppConfig's database type and connection string. Service domain names
 * are read lazily from DomainSetting and kept in instance fields. It also holds a paging size with
 * a page-count helper, and DataTable copy helpers. The shared lookups cover tool products, system
 * configuration and per-user configuration. GetUserConfig and SetUserConfig key their rows on the
 * current login's user name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business.IService;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using System.Data;

using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Dao {
    /// <summary>
    /// 基本Dao实现类
    /// </summary>
    class BaseDao {

        #region 基本设置和方法

        /// <summary>
        /// 当前会话，这是一个ORM基本类
        /// </summary>
        protected Session Session {
            // A new Session is built on every read. Methods that need several calls store it in a
            // local first, as GetUserConfig and SetUserConfig do.
            get { return new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn); }

        }
        private string _loginDomainName = null;

        /// <summary>
        /// 登录域名
        /// </summary>
        protected string LoginDomainName {
            get {
                // The value is fetched from DomainSetting on first use and then reused. If
                // DomainSetting gives an empty string, it is fetched again on the next read. The
                // four domain properties below work the same way.
                if (string.IsNullOrEmpty(_loginDomainName)) {
                    _loginDomainName = DomainSetting.SOP;
                }
                return _loginDomainName;
            }
        }
        private string _photoDomainName = null;

        /// <summary>
        /// 图片域名
        /// </summary>
        protected string PhotoDomainName {
            get {
                if (string.IsNullOrEmpty(_photoDomainName)) {
                    _photoDomainName = DomainSetting.IMG;
                }
                return _photoDomainName;
            }
        }

        private string _upgradeDomainName = null;

        /// <summary>
        /// 自动升级域名
        /// </summary>
        protected string UpgradeDomainName {
            get {
                if (string.IsNullOrEmpty(_upgradeDomainName)) {
                    _upgradeDomainName = DomainSetting.SJ;
                }
                return _upgradeDomainName;
            }
        }   

        private string _userServiceDomainName = null;
        /// <summary>
        /// 客服域名
        /// </summary>
        protected string UserServiceDomainName {
            get {
                if (string.IsNullOrEmpty(_userServiceDomainName)) {
                    _userServiceDomainName = DomainSetting.Fuwu;
                }
                return _userServiceDomainName;
            }
        }

        protected string WebSiteDomainName
        {
            get
            {
                if (string.IsNullOrEmpty(_webSite))
                {
                    _webSite = DomainSetting.WWW;
                }
                return _webSite;
            }
        }
        private string _webSite = null;

        /// <summary>
        /// 分页加载数据时每页显示多少的数据
        /// </summary>
        private int _pageSize = 10000;

        /// <summary>
        /// 分页加载数据时每页显示多少的数据
        /// </summary>
        protected int PageSize {
            get {
                return _pageSize;
            }
        }
        /// <summary>
        /// 获取总共分多少页
        /// </summary>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        protected int GetTotalPage(int totalCount) {
            int res = 0;
            // Rounds up. For example, 20000 rows give 2 pages, 25000 rows give 2 + 1 = 3, and 0
            // rows give 0.
            if (totalCount % PageSize == 0) {
                res = totalCount / PageSize;
            }
            else {
                res = (totalCount / PageSize) + 1;
            }
            return res;
        }

        /// <summary>
        /// 获取工具新的DataTable,接触原来DataTable数据绑定
        /// </summary>
        protected DataTable GetNewDt(DataTable oldDt, DataRow oldRow) {
            DataRow[] rows = null;
            // A null row becomes a null array, so the overload below returns an empty copy of the
            // schema.
            if (oldRow != null) {
                rows = new DataRow[] { oldRow };
            }
            return GetNewDt(oldDt, rows);
        }
        /// <summary>
        /// 获取工具新的DataTable,接触原来DataTable数据绑定(没有添加 DataTable 的约束)
        /// </summary>
        protected DataTable GetNewDt(DataTable oldDt, DataRow[] oldRows) {
            // A null source yields a DataTable with no columns rather than null.
            if (oldDt == null) {
                return new DataTable();
            }
            // Clone copies the columns but no rows. Copying ItemArray into new rows makes the
            // result hold the values without the original DataRow objects.
            DataTable res = oldDt.Clone();
            if (oldRows == null || oldRows.Length <= 0) {
                return res;
            }
            for (int m = 0; m < oldRows.Length; m++) {
                DataRow newRow = res.NewRow();
                newRow.ItemArray = oldRows[m].ItemArray;
                res.Rows.Add(newRow);
            }
            return res;
        }
        #endregion

        /// <summary>
        /// 通过工具编号获取工具
        /// </summary>
        public DbEntity.Tool_productsInfo GetToolByCode(string toolCode) {
            // Of several products with the same code, only the first returned is used. Null means
            // no match.
            IList<DbEntity.Tool_productsInfo> list = Session.GetEntityListByWhere<Tool_productsInfo>("code={0}", toolCode);
            if (list == null || list.Count <= 0) {
                return null;
            }
            else {
                return list[0];
            }
        }

        /// <summary>
        /// 获取系统配置
        /// </summary>
        public string GetSysConfig(string sectionGroup, string section, string configKey, string defaultValue) {
            string where = "sectionGroup={0} and sectionName={1} and configKey={2}";
            // The system setting is read without a user filter. When no row matches, defaultValue
            // is returned and nothing is stored.
            Sys_sysConfig mod = Session.GetFristEntityByWhere<Sys_sysConfig>(where, sectionGroup, section, configKey);
            if (mod == null) {
                return defaultValue;
            }
            else {
                return mod.Configvalue;
            }
        }

        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultValue) {
            Renrafen.DataUtil.Session sess = Session;
            // The row is keyed on the current login's user name.
            string renrafenUserName = CurrentLoginUser.UserName;
            string where = "sectionGroup={0} and sectionName={1} and configKey={2} and renrafenUserName={3}";
            Sys_userConfig mod = sess.GetFristEntityByWhere<Sys_userConfig>(where, sectionGroup, section, configKey, renrafenUserName);
            if (mod == null) {
                // When nothing is found, a row holding defaultValue is inserted before
                // defaultValue is returned. Later reads can then get the value from the table.
                mod = new Sys_userConfig();
                mod.Sectiongroup = sectionGroup;
                mod.Sectionname = section;
                mod.Configkey = configKey;
                mod.Configvalue = defaultValue;
                mod.Sszgusername = renrafenUserName;
                sess.Insert<Sys_userConfig>(mod);
                return defaultValue;
            }
            return mod.Configvalue;
        }

        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue) {
            // A null or empty group, section or key makes the call do nothing.
            if (string.IsNullOrEmpty(sectionGroup) || string.IsNullOrEmpty(section) || string.IsNullOrEmpty(configKey)) {
                return;
            }
            Renrafen.DataUtil.Session sess = Session;
            string renrafenUserName = CurrentLoginUser.UserName;
            string where = "sectionGroup={0} and sectionName={1} and configKey={2} and renrafenUserName={3}";
            Sys_userConfig mod = sess.GetFristEntityByWhere<Sys_userConfig>(where, sectionGroup, section, configKey, renrafenUserName);
            // The setting is upserted: a missing row is inserted, and an existing row has only its
            // value changed, then is updated by key.
            if (mod == null) {
                mod = new Sys_userConfig();
                mod.Sectiongroup = sectionGroup;
                mod.Sectionname = section;
                mod.Configkey = configKey;
                mod.Configvalue = configValue;
                mod.Sszgusername = renrafenUserName;
                sess.Insert<Sys_userConfig>(mod);
            }
            else {
                mod.Configvalue = configValue;
                sess.UpdateByKey<Sys_userConfig>(mod);
            }
        }
        
        
    }
}
