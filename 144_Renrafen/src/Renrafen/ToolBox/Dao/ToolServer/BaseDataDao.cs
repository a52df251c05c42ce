/*
 * Serves reference data for several systems: enum items, addresses, districts, shipping companies
 * and Amazon browse nodes. Address and enum rows are loaded once per instance into DataTables,
 * limited to non-deleted rows of systems in use, and later lookups filter those tables in memory
 * with DataTable.Select. The other lookups, and the cross-system conversions that join through
 * relation tables, query the database directly. Text that goes straight into a filter or SQL
 * string passes through DbUtil.OerateSpecialChar first, while values bound to {n} placeholders go
 * as parameter arrays.
 */
using System.Collections.Generic;
using System.Linq;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.CommonUtil;
using System.Data;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Dao.ToolServer
{
    internal class BaseDataDao : BaseDao, IBaseDataDao, global::CategoryData.ICategoryDao
    {

        /// <summary>
        /// 获取所有用到的系统的Id
        /// </summary>
        /// <returns></returns>
        private string GetSysIdsWhichInUse()
        {
            // Reads only the id column of non-deleted systems and joins the ids into one string,
            // which the cached tables use inside an "in (...)" filter.
            string sectionWhere = "del=0";
            IList<Sys_sysInfo> sysInfoList = Session.GetEntityListByWhere<Sys_sysInfo>(sectionWhere, new object[] { 0 }, new string[] { "id" });
            string strSysIds = Sys_sysInfo.ConnectValuesWithChar(sysInfoList, "id");
            return strSysIds;
        }

        #region 本地地址库
        /// <summary>
        /// Null means not loaded yet. Each table is filled on first access and kept for the life of
        /// this instance, so rows changed later are not seen through it.
        /// </summary>
        private DataTable _addressDt = null;
        private DataTable _enumDt = null;
        private DataTable AddressDt
        {
            get
            {
                if (_addressDt == null)
                {
                    // When no system is in use the id string is empty and the filter stays
                    // "del=0", so non-deleted rows of every system are cached.
                    string strSysIds = GetSysIdsWhichInUse();
                    string sectionWhere = "del=0";
                    if (!string.IsNullOrEmpty(strSysIds))
                    {
                        sectionWhere = sectionWhere + " and sysid in (" + strSysIds + ")";
                    }
                    _addressDt = Session.GetDataTable<Sys_sysAddress>(sectionWhere, null);
                }
                return _addressDt;
            }
        }
        private DataTable EnumDt
        {
            get
            {
                if (_enumDt == null)
                {
                    string strSysIds = GetSysIdsWhichInUse();
                    string sectionWhere = "del=0";
                    if (!string.IsNullOrEmpty(strSysIds))
                    {
                        sectionWhere = sectionWhere + " and sysid in (" + strSysIds + ")";
                    }
                    _enumDt = Session.GetDataTable<Sys_sysEnumItem>(sectionWhere, null);
                }
                return _enumDt;
            }
        }
        #endregion

        #region IBaseDataDao 成员
        public IList<Sys_sysEnumItem> GetEnumItemByCode(int sysId, string enumCode)
        {
            DataTable dt = EnumDt;
            // Filters the cached enum table by system and type code. GetNewDt builds a table from
            // the matching rows, which is then turned into entities, so no match yields an empty
            // list.
            DataRow[] drs = dt.Select("sysid=" + sysId + " and enumTypeCode='" + DbUtil.OerateSpecialChar(enumCode) + "'");
            DataTable newDt = GetNewDt(dt, drs);
            return Sys_sysEnumItem.TransDataTableToEntityList(newDt);
        }

        public IList<Sys_sysEnumItem> ConvertEnumItemToOtherSys(string enumCode, int sysId, string enumItemValue, int otherSysId)
        {
            // e1 is the source item, matched by sysId, type code and value. Its relation rows r2
            // and r1 share an enumItemId, which leads to e, the item of the other system.
            // Parameters fill {0}=otherSysId, {1}=enumCode, {2}=enumItemValue, {3}=sysId.
            string sql = @"select e.* from sys_sysEnumItem e
                    inner join sys_enumitemRel r1 on r1.sysEnumItemId=e.id and r1.del=0
                    inner join sys_enumitemRel r2 on r1.enumItemId=r2.enumItemId and r2.del=0
                    inner join sys_sysEnumItem e1 on r2.sysEnumItemId=e1.id and e1.del=0
                    where e.sysid={0} and e1.enumTypeCode={1} and e1.[value]={2} and e1.sysId={3}";
            object[] paramObjects = new object[] { otherSysId, enumCode, enumItemValue, sysId };
            DataTable dt = Session.GetDataTable(sql, paramObjects);
            return Sys_sysEnumItem.TransDataTableToEntityList(dt);
        }

        public IList<Sys_sysDistrict> GetDistrictByParentCode(int sysId, string parentDistrictCode)
        {
            string sectionWhere = string.Empty;
            object[] paramObjects = null;
            // Without a parent code, every non-deleted district of the system is returned instead
            // of one level.
            if (string.IsNullOrEmpty(parentDistrictCode))
            {
                sectionWhere = "sysid={0} and del=0";
                paramObjects = new object[] { sysId };
            }
            else
            {
                sectionWhere = "sysid={0} and parent={1} and del=0";
                paramObjects = new object[] { sysId, parentDistrictCode };
            }

            return Session.GetEntityListByWhere<Sys_sysDistrict>(sectionWhere, paramObjects);
        }

        public IList<Sys_sysShipCompany> GetSysShipCompanyInfo(int sysId)
        {
            string sectionWhere = "sysid={0} and del=0";
            object[] paramObjects = new object[] { sysId };
            return Session.GetEntityListByWhere<Sys_sysShipCompany>(sectionWhere, paramObjects);
        }

        public Sys_sysAddress GetAddressBySysIdAndCode(int sysId, string addressCode)
        {
            string sectionWhere = "sysid={0} and addrCode={1} and del=0";
            object[] paramObjects = new object[] { sysId, addressCode };
            // Returns only the first address matching system and code.
            return Session.GetFristEntityByWhere<Sys_sysAddress>(sectionWhere, paramObjects);

        }

        /// <summary>
        /// 根据淘宝地区获取系统地区
        /// </summary>
        /// <param name="addressName"></param>
        /// <returns></returns>
        public Sys_sysAddress GetSysDistrictByTD(string addressName)
        {
            // Always searches system 1 in the cached table, matching any address whose text
            // contains addressName; only the first matching row is converted and returned.
            if (string.IsNullOrEmpty(addressName))
            {
                return null;
            }

            DataTable dt = AddressDt;
            DataRow[] drs = dt.Select("sysId=1 and address like ('%" + DbUtil.OerateSpecialChar(addressName) + "%') and del=0");
            if (drs.Length > 0)
            {
                DataTable newDt = GetNewDt(dt, drs[0]);
                IList<Sys_sysAddress> list = Sys_sysAddress.TransDataTableToEntityList(newDt);
                if (list.Count > 0)
                {
                    return list[0];
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }

        }

        public Sys_sysAddress GetFirstChildDistrict(int parentId)
        {
            // The order clause is part of the where text, so the first entity returned is the
            // child with the lowest id.
            string sectionWhere = "sysId=1 and parentId={0} order by id asc";
            object[] paramObjects = new object[] { parentId };
            return Session.GetFristEntityByWhere<Sys_sysAddress>(sectionWhere, paramObjects);
        }

        public Sys_sysAddress GetSysDistrictById(int id)
        {
            string sectionWhere = "sysId=1 and id={0}";
            object[] paramObjects = new object[] { id };
            return Session.GetFristEntityByWhere<Sys_sysAddress>(sectionWhere, paramObjects);
        }

        public Sys_sysAddress GetAddressBySysIdAndName(int sysId, string addressName)
        {
            if (string.IsNullOrEmpty(addressName))
            {
                return null;
            }

            DataTable dt = AddressDt;
            // Unlike GetSysDistrictByTD, this needs an exact address match within the given
            // system.
            DataRow[] drs = dt.Select("sysid=" + sysId + " and address='" + DbUtil.OerateSpecialChar(addressName) + "'");
            if (drs.Length > 0)
            {
                DataTable newDt = GetNewDt(dt, drs[0]);
                IList<Sys_sysAddress> list = Sys_sysAddress.TransDataTableToEntityList(newDt);
                if (list.Count > 0)
                {
                    return list[0];
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        public IList<Sys_sysAddress> GetAddressBySysIdAndParentCode(int sysId, string parentCode)
        {
            // The parent code is resolved to a row id through the cache. An empty or unknown code
            // leaves parentId 0, so the result is the rows whose parentId is 0.
            int parentId = 0;
            if (!string.IsNullOrEmpty(parentCode))
            {
                DataTable dt = AddressDt;
                DataRow[] drs = dt.Select("sysid=" + sysId + " and addrCode='" + DbUtil.OerateSpecialChar(parentCode) + "'");
                if (drs.Length > 0)
                {
                    parentId = DataConvert.ToInt(drs[0]["id"]);
                }
            }

            return GetAddressBySysIdAndParentId(sysId, parentId);
        }

        public IList<Sys_sysAddress> GetAddressBySysIdAndParentId(int sysId, int parentId)
        {
            DataTable dt = AddressDt;
            // Filters the cached address table; no match gives an empty list.
            DataRow[] drs = dt.Select("sysid=" + sysId + " and parentId=" + parentId);
            DataTable newDt = GetNewDt(dt, drs);
            return Sys_sysAddress.TransDataTableToEntityList(newDt);
        }

        public string GetEnumItemName(int sysId, string enumCode, string enumValue)
        {
            DataTable dt = EnumDt;
            // Returns an empty string when no enum item matches system, type code and value.
            DataRow[] drs = dt.Select("sysid=" + sysId + " and enumTypeCode='" + DbUtil.OerateSpecialChar(enumCode) + "' and value='" + DbUtil.OerateSpecialChar(enumValue) + "'");
            if (drs.Length > 0)
            {
                return DataConvert.ToString(drs[0]["enumItemName"]);
            }
            else
            {
                return string.Empty;
            }

        }

        public Sys_sysAddress ConvertAddressToOtherSys(int sysId, string addressCode, bool isProvince, int otherSysId)
        {
            // Level 3 is used for provinces and 4 otherwise, and the same level is required of
            // both the source and the target address.
            int levels = 4;
            if (isProvince)
            {
                levels = 3;
            }

            // a1 is the source address in sysId with the given code; relation rows sharing an
            // addrId link it to a in otherSysId. Only the first row found is returned.
            string sql = @"select a.* from sys_sysAddress a
                        inner join sys_addressRel r1 on r1.sysAddrId=a.id and r1.del=0
                        inner join sys_addressRel r2 on r1.addrId=r2.addrId and r2.del=0
                        inner join sys_sysAddress a1 on a1.id=r2.sysAddrId and a1.del=0
                        where a1.sysid={0} and a1.addrCode={1} and a.sysid={2} and a1.levels={3} and a.levels={4}";
            // The levels value is passed twice because it fills both {3} and {4}.
            object[] paramObjects = new object[] { sysId, addressCode, otherSysId, levels, levels };
            DataTable dt = Session.GetDataTable(sql, paramObjects);
            IList<Sys_sysAddress> list = Sys_sysAddress.TransDataTableToEntityList(dt);
            if (list.Count > 0)
            {
                return list[0];
            }
            else
            {
                return null;
            }

        }
        #endregion

        #region 亚马逊节点信息
        public IList<Amazon_browseNode> GetAmazonBrowseNodeList(string name, int parentId)
        {
            // parentId is an int concatenated into the SQL; the name, when given, adds an
            // exact-match condition.
            string sql = @"select * from amazon_browseNode 
where parentId=" + parentId + " and del=0";
            if (!string.IsNullOrEmpty(name))
            {
                sql = sql + " and name='" + DbUtil.OerateSpecialChar(name) + "'";
            }

            DataTable dt = Session.GetDataTable(sql, null);
            IList<Amazon_browseNode> list = Amazon_browseNode.TransDataTableToEntityList(dt);
            return list;
        }

        public Amazon_browseNode GetAmazonBrowseNodeById(int id)
        {
            string sectionWhere = "id={0} and del=0";
            // The id is passed directly rather than inside an object array.
            return Session.GetFristEntityByWhere<Amazon_browseNode>(sectionWhere, id);
        }

        public IList<Amazon_browseNode> GetAmazonBrowseNodeListByName(string name)
        {
            // Substring search over names of all non-deleted nodes, with the name embedded in the
            // where text.
            string sectionWhere = "del=0 and name like '%" + DbUtil.OerateSpecialChar(name) + "%'";
            return Session.GetEntityListByWhere<Amazon_browseNode>(sectionWhere, null);
        }

        /// <summary>
        /// 获取所有存在的ParentId
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, int> GetAllSortIdWhichHasNoChild()
        {
            //获取所有未被删除的排序ParentId
            string sql = "select distinct parentid from amazon_browseNode where del=0";
            // Collects every distinct parentId used by a non-deleted node, so a key here is the id
            // of a node that has at least one child; top-level nodes add key 0.
            DataTable dt = Session.GetDataTable(sql);
            // Each key maps to itself; the dictionary serves as a lookup set.
            Dictionary<int, int> dic = new Dictionary<int, int>();
            int rowCount = dt.Rows.Count;
            int key = 0;
            for (int i = 0; i < rowCount; i++)
            {

                key = DataConvert.ToInt(dt.Rows[i][0]);
                dic[key] = key;//亚马逊可能也有这里排序Id为0，所以这里不能用database相关的
            }
            return dic;
        }
        #endregion

        #region 配送公司
        public IList<Sys_shipCompany> GetShipCompanyList()
        {
            string sectionWhere = "del=0";
            // Returns all non-deleted shipping companies.
            return Session.GetEntityListByWhere<Sys_shipCompany>(sectionWhere, null);
        }

        public Sys_shipCompany GetShipCompanyById(int id)
        {
            // Fetches by primary key with no del filter.
            return Session.GetEntityByKey<Sys_shipCompany>(id);
        }
        #endregion

        #region 收货地址（行政区域）
        public Sys_sysDistrict GetDistrictByName(int sysId, string districtName)
        {
            string sectionWhere = string.Empty;
            object[] paramObjects = null;

            // The wildcards are added around the bound parameter, so "%name%" matches any district
            // containing the name; an empty name matches every district of the system. Only the
            // first row is returned.
            sectionWhere = "sysid={0} and district like {1} and del=0";
            paramObjects = new object[] { sysId, "%" + districtName + "%" };

            return Session.GetFristEntityByWhere<Sys_sysDistrict>(sectionWhere, paramObjects);
        }

        public IList<Sys_sysDistrict> GetDistrictListByName(int sysId, string districtName)
        {
            string sectionWhere = string.Empty;
            object[] paramObjects = null;

            sectionWhere = "sysid={0} and district like {1} and del=0";
            paramObjects = new object[] { sysId, "%" + districtName + "%" };

            return Session.GetEntityListByWhere<Sys_sysDistrict>(sectionWhere, paramObjects);
        }

        public Sys_sysDistrict GetDistrictById(int districtId)
        {
            string sectionWhere = string.Empty;
            object[] paramObjects = null;

            // Looks up by id alone, with no system or del filter.
            sectionWhere = "id={0}";
            paramObjects = new object[] { districtId };

            return Session.GetFristEntityByWhere<Sys_sysDistrict>(sectionWhere, paramObjects);
        }

        public IList<Sys_sysDistrict> GetDistrictByParentId(int sysId, int parentId)
        {
            string sectionWhere = string.Empty;
            object[] paramObjects = null;

            sectionWhere = "sysid={0} and parentId={1} and del=0";
            paramObjects = new object[] { sysId, parentId };

            return Session.GetEntityListByWhere<Sys_sysDistrict>(sectionWhere, paramObjects);
        }

        public IList<Sys_sysDistrict> GetDistrictByParentName(int sysId, string parentDistrictName)
        {
            string sectionWhere = string.Empty;
            object[] paramObjects = null;
            // An empty parent name returns top-level districts (parentId 0). Otherwise the parent
            // column is substring-matched with the name embedded in the text, while sysId stays a
            // bound parameter.
            if (string.IsNullOrEmpty(parentDistrictName))
            {
                sectionWhere = "sysid={0} and del=0 and parentId=0";
                paramObjects = new object[] { sysId };
            }
            else
            {
                sectionWhere = "sysid={0} and parent like '%" + DbUtil.OerateSpecialChar(parentDistrictName) + "%' and del=0";
                paramObjects = new object[] { sysId };
            }

            return Session.GetEntityListByWhere<Sys_sysDistrict>(sectionWhere, paramObjects);
        }
        #endregion
    }
}
