/*
 * Reads and records tool product and version data for downloading or upgrading tools, and exposes
 * the upgrade domain inherited from BaseDao. InsertOrUpdateToolVersion keeps two versions per tool
 * code, the current one and the one before it. Each call shifts the stored current version into
 * the previous slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Business.IService;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ApiClient.Response.Company;

namespace Renrafen.ToolBox.Dao {
    class DownOrUpgradeToolDao : BaseDao, IDownOrUpgradeToolDao, App.Contracts.ToolVersions.IToolVersionDao {
        /// <summary>
        /// 获取产品库中的一个产品
        /// </summary>
        /// <param name="toolCode"></param>
        public DbEntity.Tool_productsInfo GetProduct(string toolCode) {
            // Only the first product returned for the code is used. Null means the code is not in
            // the product table.
            IList<DbEntity.Tool_productsInfo> list = Session.GetEntityListByWhere<DbEntity.Tool_productsInfo>("Code={0}", toolCode);
            if (list == null || list.Count <= 0) {
                return null;
            }
            else {
                return list[0];
            }
        }

        /// <summary>
        /// 获取一个工具版本数据
        /// </summary>
        /// <param name="toolCode"></param>
        public DbEntity.Tool_version GetToolVer(string toolCode) {
            IList<DbEntity.Tool_version> list = Session.GetEntityListByWhere<DbEntity.Tool_version>("toolCode={0}", toolCode);
            if (list == null || list.Count <= 0) {
                return null;
            }
            else {
                return list[0];
            }
        }

        /// <summary>
        /// 根据工具编号获取工具版本，如果存在的话就更新，否则就插入
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="curVersion"></param>
        public void InsertOrUpdateToolVersion(string toolCode, string curVersion) {
            // A null or empty tool code writes nothing.
            if (string.IsNullOrEmpty(toolCode)) {
                return;
            }
            DbEntity.Tool_version toolVer= Session.GetFristEntityByWhere<DbEntity.Tool_version>("toolCode={0}", toolCode);
            if (toolVer == null) {
                toolVer = new DbEntity.Tool_version();
                toolVer.Toolcode = toolCode;
                // A first record starts with "0.00.00" as its previous version and the given
                // version as current.
                toolVer.Lastver = "0.00.00";
                toolVer.Curver = curVersion;
                toolVer.Modifytime = DateTime.Now;
                Session.Insert<DbEntity.Tool_version>(toolVer);
            }
            else {
                // The stored current version becomes the previous one. For example, Curver
                // "1.02.00" followed by a call with "1.03.00" leaves Lastver "1.02.00" and Curver
                // "1.03.00". Calling twice with the same version makes both equal.
                toolVer.Lastver = toolVer.Curver;
                toolVer.Curver = curVersion;
                toolVer.Modifytime = DateTime.Now;
                Session.UpdateByKey<DbEntity.Tool_version>(toolVer);
            }
        }

        /// <summary>
        /// 获取升级域名
        /// </summary>
        public string UpgradeDomain {
            get {
                return UpgradeDomainName;
            }
        }

        
        
    }
}
