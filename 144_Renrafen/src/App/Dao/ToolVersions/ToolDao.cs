/*
 * Reads product and product version records and records a new version for a product. GetProduct
 * and GetToolVer each return the first row their query gives for a tool code, or null when there
 * is none. InsertOrUpdateToolVersion keeps a two-step history per tool code: when a new version is
 * recorded, the current version moves into the last version. UpgradeDomain exposes the upgrade
 * domain cached by the base class.
 */
using System;
using System.Collections.Generic;

using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

using App.Dao.Base;
using App.Contracts.ToolVersions;

namespace App.Dao.ToolVersions
{
    using Session = Renrafen.DataUtil.Session;

    class ToolDao : DataAccessBase, IToolVersionDao, IDaoBase
    {
        #region 产品表操作函数
        /// <summary>
        /// 根据产品编号 获得产品信息
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public Tool_productsInfo GetProduct(string toolCode)
        {
            Session session = this.CreateSession();
            string sql = Resources2.StringTable.GetText2(1482);
            IList<Tool_productsInfo> tools = session.GetEntityListByWhere<Tool_productsInfo>(sql, new object[] { toolCode });
            // This has the same first-match-or-null shape as GetToolByCode in the base class, but
            // uses its own query text.
            if (tools == null || tools.Count <= 0)
            {
                return null;
            }
            else
            {
                return tools[0];
            }
        }
        #endregion

        #region 产品版本表函数
        /// <summary>
        /// 根据产品编号 获得产品版本信息
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public Tool_version GetToolVer(string toolCode)
        {
            Session session = this.CreateSession();
            string sql = Resources2.StringTable.GetText2(286);
            IList<Tool_version> versions = session.GetEntityListByWhere<Tool_version>(sql, new object[] { toolCode });
            if (versions == null || versions.Count <= 0)
            {
                return null;
            }
            else
            {
                return versions[0];
            }
        }

        /// <summary>
        /// 更新产品版本信息
        /// </summary>
        public void InsertOrUpdateToolVersion(string toolCode, string version)
        {
            // A null or empty tool code is ignored.
            if (string.IsNullOrEmpty(toolCode))
            {
                return;
            }

            Session session = this.CreateSession();
            string sql = Resources2.StringTable.GetText2(286);
            Tool_version toolVer = session.GetFristEntityByWhere<Tool_version>(sql, new object[] { toolCode });

            if (toolVer == null)
            {
                toolVer = new Tool_version();
                toolVer.Toolcode = toolCode;
                // A first record has no earlier version, so Lastver gets a fixed text from the
                // string table.
                toolVer.Lastver = Resources2.StringTable.GetText2(1502);
                toolVer.Curver = version;
                toolVer.Modifytime = DateTime.Now;

                Session curSession = this.CreateSession();
                curSession.Insert<Tool_version>(toolVer);
            }
            else
            {
                // Versions shift along: with Curver 1.2 and version 1.3, Lastver becomes 1.2 and
                // Curver becomes 1.3. Recording the same version twice leaves Lastver equal to
                // Curver.
                toolVer.Lastver = toolVer.Curver;
                toolVer.Curver = version;
                toolVer.Modifytime = DateTime.Now;

                Session curSession = this.CreateSession();
                curSession.UpdateByKey<Tool_version>(toolVer);
            }
        }

        /// <summary>
        /// 产品升级域名
        /// </summary>
        public string UpgradeDomain
        {
            get
            {
                // The value is read from DomainSetting on first use and cached per instance by
                // GetSjDomain.
                return this.GetSjDomain();
            }
        }
        #endregion
    }
}
