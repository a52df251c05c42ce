/*
 * Runs the SQL for category, property, size-group and property-page data in the sys_* tables. Each
 * method opens its own session through CreateSession and fills the {n} placeholders from the
 * arguments that follow, in order. Most queries keep only rows where del is 0.
 * InitialPropertyHtmlUpdateState and InsertOrUpdateSortHtml share the isupdate flag in
 * sys_sortHtml: one resets it for all rows, the other sets it per sort and property type.
 * SaveUserPropertyNameRel replaces the whole user name-relation table inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using App.Dao.Base;
using App.Products;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace SortPropertyData
{
    /// <summary>
    /// 类目、属性、尺码数据的数据库操作（系统库的 sys_* 表）
    /// </summary>
    internal class SortPropertyDao : DataAccessBase, ISortPropertyDao, IDaoBase
    {
        #region 尺码组处理

        public Sys_sizeGroupType GetSizeGroupTypeByTypeCode(string typeCode, int sysId)
        {
            // typeCode is matched against the code column here, but against the groupType column
            // in the three methods below.
            return this.CreateSession().GetFristEntityByWhere<Sys_sizeGroupType>("code={0} and sysId={1} and del=0", new object[] { typeCode, sysId });
        }

        public IList<Sys_sizeGroup> GetSizeGroupListByTypeCode(string typeCode, int sysId)
        {
            // Groups come back sorted by ascending id.
            return this.CreateSession().GetEntityListByWhere<Sys_sizeGroup>("groupType={0} and sysId={1} and del=0 order by id", new object[] { typeCode, sysId });
        }

        public Sys_sizeGroup GetSizeGroupByGroupOnlineID(string typeCode, string groupOnlineID, int sysId)
        {
            // groupOnlineID is compared as text, within the same type code and system.
            return this.CreateSession().GetFristEntityByWhere<Sys_sizeGroup>("groupType={0} and groupOnlineID={1} and sysId={2} and del=0", new object[] { typeCode, groupOnlineID, sysId });
        }

        public DataTable GetSizeDetailTableByTypeCode(string typeCode, int sysId)
        {
            // Returns every column as a DataTable rather than as entities, sorted by id.
            return this.CreateSession().GetDataTable("select * from sys_sizeDetail where groupType={0} and sysId={1} and del=0 order by id", typeCode, sysId);
        }

        #endregion

        #region 类目

        public Sys_sysSort GetSortById(int sortId)
        {
            return this.CreateSession().GetEntityByKey<Sys_sysSort>(sortId);
        }

        public Sys_sysSort GetSortBySysIdAndKeys(int sysId, string sortKeys)
        {
            // The brackets quote the column name keys as an identifier.
            return this.CreateSession().GetFristEntityByWhere<Sys_sysSort>("sysId={0} and [keys]={1} and del=0", new object[] { sysId, sortKeys });
        }

        /// <summary>
        /// 两个类目的对应关系被记录（上传）的次数
        /// </summary>
        public int GetMaxUploadNumFromUserSortRel(int ordiSortId, int desSortId)
        {
            // Counts one direction only. With rows (5,9), (5,9) and (9,5), the arguments (5,9)
            // give 2 and the arguments (9,5) give 1.
            return this.CreateSession().ExecuteScalarToInt("select count(*) from sys_userSortRel where sortid1={0} and sortid2={1} and del=0", ordiSortId, desSortId);
        }

        public IList<Sys_sysSort> GetSortsByParentId(int sysId, int parentSortId)
        {
            // Child sorts are ordered by indexnum, with id breaking ties.
            return this.CreateSession().GetEntityListByWhere<Sys_sysSort>("sysId={0} and parentid={1} and del=0 order by indexnum, id", new object[] { sysId, parentSortId });
        }

        /// <summary>
        /// 用户类目对应关系（sys_userSortRel，两个方向）中目标平台的类目
        /// </summary>
        public IList<Sys_sysSort> ConvertSortToOtherSys(int curSortId, int otherSysId)
        {
            // Collects related sorts from both directions of the relation, and the UNION drops
            // duplicate ids. With rows (5,9) and (12,5), a curSortId of 5 yields candidates 9 and
            // 12. Only those belonging to otherSysId are kept.
            string where = "sysId={0} and del=0 and id in (select sortid2 from sys_userSortRel where sortid1={1} and del=0"
                + " union select sortid1 from sys_userSortRel where sortid2={2} and del=0)";
            // curSortId is passed twice because it fills both {1} and {2}.
            return this.CreateSession().GetEntityListByWhere<Sys_sysSort>(where, new object[] { otherSysId, curSortId, curSortId });
        }

        /// <summary>
        /// fieldNames：逗号分隔的列名（由调用代码给出）
        /// </summary>
        public DataTable GetSortDtBySysId(int sysId, string fieldNames)
        {
            // A null or empty value falls back to all columns.
            if (string.IsNullOrEmpty(fieldNames))
            {
                fieldNames = "*";
            }
            return this.CreateSession().GetDataTable("select " + fieldNames + " from sys_sysSort where sysId={0} and del=0", sysId);
        }

        #endregion

        #region 属性

        /// <summary>
        /// 目标类目中与该属性建立了关系（sys_prdPropertyRel）的属性
        /// </summary>
        public DataTable GetRelProperty(int curPropertyId, int otherSortId)
        {
            string sql = "select * from sys_sysProperty where sortid={0} and del=0 and id in"
                + " (select sysproid from sys_prdPropertyRel where prdproid={1} and del=0)";
            // The arguments follow the placeholders, so otherSortId comes before curPropertyId,
            // the reverse of the parameter order.
            return this.CreateSession().GetDataTable(sql, otherSortId, curPropertyId);
        }

        public DataTable GetPropertyDtWithHasChildProperty(int sortId)
        {
            // hasChildProperty is 1 when at least one non-deleted property names this one as its
            // parentid, otherwise 0.
            string sql = "select p.*, (case when exists (select 1 from sys_sysProperty c where c.parentid=p.id and c.del=0) then 1 else 0 end) as hasChildProperty"
                + " from sys_sysProperty p where p.sortid={0} and p.del=0";
            return this.CreateSession().GetDataTable(sql, sortId);
        }

        public Sys_productDefaultValue GetProductDefaultValue(int proId, string proValue)
        {
            return this.CreateSession().GetFristEntityByWhere<Sys_productDefaultValue>("prdpropertyid={0} and prdpropertyvalue={1} and del=0", new object[] { proId, proValue });
        }

        /// <summary>
        /// 类目的全部属性值；isStandardProduct 为 1 表示该属性值有默认值（资质信息，sys_productDefaultValue）
        /// </summary>
        public DataTable GetPropertyValueDtBySortId(int sortId)
        {
            // A value is marked 1 when a non-deleted default row has the same property id and the
            // same value text. This query has no del condition on the value rows themselves.
            string sql = "select v.*, (case when exists (select 1 from sys_productDefaultValue d where d.prdpropertyid=v.propertyid"
                + " and d.prdpropertyvalue=v.value and d.del=0) then 1 else 0 end) as isStandardProduct"
                + " from sys_sysPropertyValue v where v.sortid={0}";
            return this.CreateSession().GetDataTable(sql, sortId);
        }

        /// <summary>
        /// 类目的全部属性（含已删除的，调用者按 del 过滤）
        /// </summary>
        public DataTable GetPropertyDtBySortId(int sortId)
        {
            return this.CreateSession().GetDataTable("select * from sys_sysProperty where sortid={0}", sortId);
        }

        public DataTable GetPropertyKeyNameDt()
        {
            // This lookup and the three that follow each load one whole name table, keeping only
            // rows where del is 0.
            return this.CreateSession().GetDataTable("select * from sys_propertyKeyName where del=0");
        }

        public DataTable GetPropertyChildNameDt()
        {
            return this.CreateSession().GetDataTable("select * from sys_propertyChildName where del=0");
        }

        public DataTable GetPropertyValueChildNameDt()
        {
            return this.CreateSession().GetDataTable("select * from sys_propertyValueChildName where del=0");
        }

        public DataTable GetPropertyValueKeyNameDt()
        {
            return this.CreateSession().GetDataTable("select * from sys_propertyValueKeyName where del=0");
        }

        public DataTable GetUserPropertyNameRelDt()
        {
            // This query has no del condition and returns every row of the table.
            return this.CreateSession().GetDataTable("select * from sys_userPropertyNameRel");
        }

        public Sys_sysProperty GetPropertyById(int propertyId)
        {
            return this.CreateSession().GetEntityByKey<Sys_sysProperty>(propertyId);
        }

        public Sys_sysPropertyValue GetPropertyValueById(int propertyValueId)
        {
            return this.CreateSession().GetEntityByKey<Sys_sysPropertyValue>(propertyValueId);
        }

        /// <summary>
        /// 类目中有该属性值（名称或值）的属性 Id，没有时为 0
        /// </summary>
        public int GetPropertyIdByProValue(string sortId, string value)
        {
            // A value can match either by name or by value text. Among the matches, the lowest id
            // wins through order by id limit 1. The value argument fills both {1} and {2}.
            string sql = "select propertyid from sys_sysPropertyValue where sortid={0} and (name={1} or value={2}) and del=0 order by id limit 1";
            // sortId arrives as a string and goes through DataConvert.ToInt before it is bound.
            return this.CreateSession().ExecuteScalarToInt(sql, DataConvert.ToInt(sortId), value, value);
        }

        public int GetPropertyIdByProKeys(string sortId, string value, string keys)
        {
            // The join also requires the owning property to be non-deleted and to carry the given
            // keys.
            string sql = "select v.propertyid from sys_sysPropertyValue v inner join sys_sysProperty p on p.id=v.propertyid"
                + " where v.sortid={0} and (v.name={1} or v.value={2}) and p.[keys]={3} and v.del=0 and p.del=0 order by v.id limit 1";
            return this.CreateSession().ExecuteScalarToInt(sql, DataConvert.ToInt(sortId), value, value, keys);
        }

        /// <summary>
        /// 同上，并要求属性的父属性值为 parentPropertValue；keys 为空时不按 keys 过滤
        /// </summary>
        public int GetPropertyIdByParentProValue(string sortId, string value, string keys, string parentPropertValue)
        {
            string sql = "select v.propertyid from sys_sysPropertyValue v inner join sys_sysProperty p on p.id=v.propertyid"
                + " where v.sortid={0} and (v.name={1} or v.value={2}) and p.parentpropertyvalue={3} and v.del=0 and p.del=0";
            // With empty keys, the [keys] clause is left off and only four arguments follow.
            // Otherwise the clause and the keys argument are both added, so the arguments always
            // match the placeholders.
            if (string.IsNullOrEmpty(keys))
            {
                return this.CreateSession().ExecuteScalarToInt(sql + " order by v.id limit 1", DataConvert.ToInt(sortId), value, value, parentPropertValue);
            }
            return this.CreateSession().ExecuteScalarToInt(sql + " and p.[keys]={4} order by v.id limit 1", DataConvert.ToInt(sortId), value, value, parentPropertValue, keys);
        }

        /// <summary>
        /// 把全部类目属性页面标记为需要重新生成
        /// </summary>
        public void InitialPropertyHtmlUpdateState()
        {
            // Clears isupdate on every row. After this, a row reads 1 again only once
            // InsertOrUpdateSortHtml has run for that sort and property type.
            this.CreateSession().ExecuteNonQuery("update sys_sortHtml set isupdate=0");
        }

        public Sys_sortHtml GetSortHtml(int sortId, int propertyType)
        {
            return this.CreateSession().GetFristEntityByWhere<Sys_sortHtml>("sortid={0} and propertytype={1}", new object[] { sortId, propertyType });
        }

        /// <summary>
        /// 记录类目属性页面已生成（按类目与属性类型）
        /// </summary>
        public void InsertOrUpdateSortHtml(int sortId, int propertyType)
        {
            Renrafen.DataUtil.Session session = this.CreateSession();
            // The existence check keeps a single row for each pair of sort and property type.
            int count = session.ExecuteScalarToInt("select count(*) from sys_sortHtml where sortid={0} and propertytype={1}", sortId, propertyType);
            if (count > 0)
            {
                session.ExecuteNonQuery("update sys_sortHtml set isupdate=1 where sortid={0} and propertytype={1}", sortId, propertyType);
            }
            else
            {
                // The new id is the current maximum plus one: an empty table gives 1, and a table
                // whose largest id is 7 gives 8.
                session.ExecuteNonQuery("insert into sys_sortHtml (id, sortid, propertytype, isupdate) select ifnull(max(id), 0) + 1, {0}, {1}, 1 from sys_sortHtml", sortId, propertyType);
            }
        }

        /// <summary>
        /// 类目属性页面的地址（系统配置 AppConfig/ToolBox/PropertyServiceUrl）
        /// </summary>
        public string GetPropertyServiceUrl()
        {
            return ToolServer.ConfigData.GetSysConfig("AppConfig", "ToolBox", "PropertyServiceUrl", this.GetSopDomain() + "/SortProperty.aspx");
        }

        public Sys_customProperty GetCustomProperty(int propertyId, string propertyValue)
        {
            return this.CreateSession().GetFristEntityByWhere<Sys_customProperty>("syspropertyid={0} and propertyvalue={1} and del=0", new object[] { propertyId, propertyValue });
        }

        #endregion

        #region 自定义类目

        /// <param name="parentSortList">该系统的全部父类目（有子类目的类目）</param>
        public IList<Sys_sysSort> GetSysSortListBySysId(int sysId, out IList<Sys_sysSort> parentSortList)
        {
            Renrafen.DataUtil.Session session = this.CreateSession();
            // A sort counts as a parent when some non-deleted sort of the same system names it as
            // parentid. sysId fills both placeholders.
            parentSortList = session.GetEntityListByWhere<Sys_sysSort>(
                "sysId={0} and del=0 and id in (select parentid from sys_sysSort where sysId={1} and del=0)", new object[] { sysId, sysId });
            // Runs on the same session, and the full list also contains the parent sorts.
            return session.GetEntityListByWhere<Sys_sysSort>("sysId={0} and del=0", new object[] { sysId });
        }

        /// <summary>
        /// 父类目下的全部子孙类目：类目的 Path 是父类目的 Path 与名称以 "&gt;&gt;" 相连，所以子类目的 Path 等于
        /// parentPath，孙类目的以 parentPath + "&gt;&gt;" 开头
        /// </summary>
        public IList<Sys_sysSort> GetChildSysSortListByParentPath(int sysId, string parentPath)
        {
            // The >> before the wildcard rules out plain prefix matches. parentPath Clothing
            // matches Clothing and Clothing>>Tops, but not Clothings>>Tops.
            return this.CreateSession().GetEntityListByWhere<Sys_sysSort>("sysId={0} and del=0 and (path={1} or path like {2})", new object[] { sysId, parentPath, parentPath + ">>%" });
        }

        #endregion

        #region 生意参谋

        /// <summary>
        /// 保存（覆盖）用户的属性名称对应关系
        /// </summary>
        public void SaveUserPropertyNameRel(IList<Sys_userPropertyNameRel> properyNameRelList)
        {
            Renrafen.DataUtil.Session session = this.CreateSession();
            // The delete and the insert share one transaction, so a failure leaves the earlier
            // rows in place.
            session.BeginTransaction();
            try
            {
                // The condition 1=1 matches every row, so all old relations are removed before the
                // new ones go in.
                session.DeleteByWhere<Sys_userPropertyNameRel>("1=1");
                // A null or empty list still commits the delete, which leaves the table empty.
                if (properyNameRelList != null && properyNameRelList.Count > 0)
                {
                    session.InsertList(properyNameRelList);
                }
                session.Commit();
            }
            catch (Exception)
            {
                // Rolls back, then rethrows so the caller still receives the original exception.
                session.Rollback();
                throw;
            }
        }

        #endregion
    }
}
