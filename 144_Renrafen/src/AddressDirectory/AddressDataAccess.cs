/*
 * Serves address, district, enum, shipping-company and Amazon browse-node lookups for
 * ICategoryDao, using sessions from CreateSession on DataAccessBase. Address and enum lookups read
 * two DataTables that are loaded once per instance on first access and then filtered in memory
 * with DataTable.Select. Both loads first call LoadSysIdList and append the joined ID text to
 * their query. The other methods send query text from Resources2.StringTable to the database on
 * every call, either with positional parameters or with values spliced in after
 * DbUtil.OerateSpecialChar. Single-result methods built on the caches return the first match or
 * null.
 */
using App.Dao.Base;
using CategoryData;
namespace AddressDirectory
{
/// <summary>
/// 系统地址与枚举数据访问
/// </summary>
    class AddressDataAccess : DataAccessBase, ICategoryDao, Renrafen.ToolBox.Common.IDaoBase
    {
        /// <summary>
        /// 系统地址列表
        /// </summary>
        private System.Data.DataTable sysAddressTable;

        /// <summary>
        /// 枚举列表
        /// </summary>
        private System.Data.DataTable sysEnumItemTable;

        /// <summary>
        /// 装载系统ID列表
        /// </summary>
        /// <returns>字符串</returns>
        private string LoadSysIdList()
        {
            // Runs the query with the single parameter 0 and requests only the column named by
            // string-table entry 1008. ConnectValuesWithChar then joins that column's values into
            // one string, with WrapCharType.none so no wrapping characters are added. The callers
            // treat a null or empty result as having no list and keep their base query unchanged.
            string sql = Resources2.StringTable.GetText2(10076);
            object[] parameters = new object[] { 0 };
            System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysInfo> sysInfoList = this.CreateSession().GetEntityListByWhere<Renrafen.ToolBox.DbEntity.Sys_sysInfo>(sql, parameters, new string[] { Resources2.StringTable.GetText2(1008) });
            return Renrafen.ToolBox.DbEntity.Sys_sysInfo.ConnectValuesWithChar(sysInfoList, Resources2.StringTable.GetText2(1008), Renrafen.CommonUtil.WrapCharType.none, false);
        }

        /// <summary>
        /// 系统地址列表
        /// </summary>
        private System.Data.DataTable SysAddressDt
        {
            get
            {
                // Loads the table at most once per instance and keeps it in the field for all
                // later address lookups, so rows changed in the database after the first access
                // are not seen by this object. The first access costs two queries: the system list
                // and the address table.
                if (this.sysAddressTable == null)
                {
                    string sysIds = this.LoadSysIdList();
                    string sql = Resources2.StringTable.GetText2(10076);
                    // The ID list is inserted between entries 10090 and 1628 only when
                    // LoadSysIdList returned text. With no text, the base query from entry 10076
                    // runs as is.
                    if (!string.IsNullOrEmpty(sysIds))
                    {
                        sql = sql + Resources2.StringTable.GetText2(10090) + sysIds + Resources2.StringTable.GetText2(1628);
                    }
                    // Null is passed for parameters because everything the query needs is already
                    // in the concatenated text.
                    this.sysAddressTable = this.CreateSession().GetDataTable<Renrafen.ToolBox.DbEntity.Sys_sysAddress>(sql, null);
                }
                return this.sysAddressTable;
            }
        }

        /// <summary>
        /// 系统枚举列表
        /// </summary>
        private System.Data.DataTable SysEnumItemDt
        {
            get
            {
                // Follows the same lazy pattern as SysAddressDt but uses its own field. The enum
                // table and the address table are therefore loaded and cached independently, and
                // each calls LoadSysIdList on its own first access.
                if (this.sysEnumItemTable == null)
                {
                    string sysIds = this.LoadSysIdList();
                    string sql = Resources2.StringTable.GetText2(10076);
                    if (!string.IsNullOrEmpty(sysIds))
                    {
                        sql = sql + Resources2.StringTable.GetText2(10090) + sysIds + Resources2.StringTable.GetText2(1628);
                    }
                    // Rows are typed as Sys_sysEnumItem. GetEnumItemByCode and GetEnumItemName
                    // filter this table, so the column names in their filter strings must match
                    // this table's columns.
                    this.sysEnumItemTable = this.CreateSession().GetDataTable<Renrafen.ToolBox.DbEntity.Sys_sysEnumItem>(sql, null);
                }
                return this.sysEnumItemTable;
            }
        }

        /// <summary>
        /// 根据code获取枚举列表
        /// </summary>
        /// <param name="sysId">平台ID</param>
        /// <param name="code">系统分类码</param>
        /// <returns>枚举列表</returns>
        public System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysEnumItem> GetEnumItemByCode(int sysId, string code)
        {
            // Reading the property is what triggers the enum table load on the first call to any
            // cached enum lookup.
            System.Data.DataTable enumItemTable = this.SysEnumItemDt;
            // Entries 10124, 10140 and 4786 are placed around sysId and the code to form the
            // filter. sysId is an int and goes in unchanged, while the code is passed through
            // DbUtil.OerateSpecialChar first. DataTable.Select returns an empty array, not null,
            // when nothing matches.
            System.Data.DataRow[] rows = enumItemTable.Select(Resources2.StringTable.GetText2(10124) + sysId + Resources2.StringTable.GetText2(10140) + Renrafen.DataUtil.DbUtil.OerateSpecialChar(code) + Resources2.StringTable.GetText2(4786));
            // Matching rows are copied into a table shaped like the cache before conversion,
            // because TransDataTableToEntityList takes a DataTable rather than a row array.
            System.Data.DataTable resultTable = CopyRowsToTable(enumItemTable, rows);
            return Renrafen.ToolBox.DbEntity.Sys_sysEnumItem.TransDataTableToEntityList(resultTable);
        }

        /// <summary>
        /// 根据编号转换到其他系统编号
        /// </summary>
        /// <param name="value">编号</param>
        /// <param name="fromType">枚举类型</param>
        /// <param name="fromSysId">系统ID</param>
        /// <param name="toSysId">目标系统ID</param>
        /// <returns>目标系统枚举列表</returns>
        public System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysEnumItem> ConvertEnumItemToOtherSys(string value, int fromType, string fromSysId, int toSysId)
        {
            // Unlike the other enum lookups, this one skips the cache and queries the database on
            // each call. The parameter order is toSysId, value, fromSysId, fromType, and it must
            // stay aligned with the query text in entry 10182.
            string sql = Resources2.StringTable.GetText2(10182);
            object[] parameters = new object[4] { toSysId, value, fromSysId, fromType };
            System.Data.DataTable resultTable = this.CreateSession().GetDataTable(sql, parameters);
            return Renrafen.ToolBox.DbEntity.Sys_sysEnumItem.TransDataTableToEntityList(resultTable);
        }

        /// <summary>
        /// 根据parentCode获取城市
        /// </summary>
        /// <param name="sysId">平台ID</param>
        /// <param name="parentCode">上级code</param>
        /// <returns>城市列表</returns>
        public System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> GetDistrictByParentCode(int sysId, string parentCode)
        {
            string sql = string.Empty;
            object[] parameters = null;
            // A null or empty parentCode selects the query in entry 10998 with sysId as its only
            // parameter. Otherwise entry 11040 is used with sysId and parentCode, in that order.
            if (string.IsNullOrEmpty(parentCode))
            {
                sql = Resources2.StringTable.GetText2(10998);
                parameters = new object[] { sysId };
            }
            else
            {
                sql = Resources2.StringTable.GetText2(11040);
                parameters = new object[] { sysId, parentCode };
            }
            // Goes to the database directly, because district lookups are not cached the way the
            // address table is.
            return this.CreateSession().GetEntityListByWhere<Renrafen.ToolBox.DbEntity.Sys_sysDistrict>(sql, parameters);
        }

        /// <summary>
        /// 获取系统物流公司信息
        /// </summary>
        /// <param name="sysId">平台ID</param>
        /// <returns>物流公司列表</returns>
        public System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysShipCompany> GetSysShipCompanyInfo(int sysId)
        {
            // Uses the same entry, 10998, as the empty-parentCode branch of
            // GetDistrictByParentCode, again with sysId as the only parameter, but maps the rows
            // to Sys_sysShipCompany.
            string sql = Resources2.StringTable.GetText2(10998);
            object[] parameters = new object[] { sysId };
            return this.CreateSession().GetEntityListByWhere<Renrafen.ToolBox.DbEntity.Sys_sysShipCompany>(sql, parameters);
        }

        /// <summary>
        /// 根据编码和平台ID获取系统地址
        /// </summary>
        /// <param name="sysId">平台ID</param>
        /// <param name="code">地址编码</param>
        /// <returns>系统地址</returns>
        public Renrafen.ToolBox.DbEntity.Sys_sysAddress GetAddressBySysIdAndCode(int sysId, string code)
        {
            // Looks up the database rather than the cached address table, binding sysId and then
            // code as positional parameters for entry 11112.
            string sql = Resources2.StringTable.GetText2(11112);
            object[] parameters = new object[] { sysId, code };
            return this.CreateSession().GetFristEntityByWhere<Renrafen.ToolBox.DbEntity.Sys_sysAddress>(sql, parameters);
        }

        /// <summary>
        /// 根据taobao_code获取地址
        /// </summary>
        /// <param name="taobaoCode">taobaoCode编码</param>
        /// <returns>系统地址</returns>
        public Renrafen.ToolBox.DbEntity.Sys_sysAddress GetSysDistrictByTD(string taobaoCode)
        {
            // A null or empty code returns null before the cache is touched, so such a call never
            // triggers the address table load.
            if (string.IsNullOrEmpty(taobaoCode))
            {
                return null;
            }
            else
            {
                System.Data.DataTable addressTable = this.SysAddressDt;
                // Filters the cached address table with entries 11188 and 11248 around the
                // processed code. Only the first matching row is kept, even when several rows
                // match.
                System.Data.DataRow[] rows = addressTable.Select(Resources2.StringTable.GetText2(11188) + Renrafen.DataUtil.DbUtil.OerateSpecialChar(taobaoCode) + Resources2.StringTable.GetText2(11248));
                if (rows.Length > 0)
                {
                    // Copying that single row into a one-row table lets the same
                    // TransDataTableToEntityList conversion be reused. The Count check covers a
                    // conversion that yields nothing, and every miss path returns null.
                    System.Data.DataTable resultTable = CopyRowToTable(addressTable, rows[0]);
                    System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysAddress> addressList = Renrafen.ToolBox.DbEntity.Sys_sysAddress.TransDataTableToEntityList(resultTable);
                    if (addressList.Count > 0)
                    {
                        return addressList[0];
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
        }

        /// <summary>
        ///  获取第一个子地址
        /// </summary>
        /// <param name="parentId">父地址ID</param>
        /// <returns>系统地址</returns>
        public Renrafen.ToolBox.DbEntity.Sys_sysAddress GetFirstChildDistrict(int parentId)
        {
            // parentId is the only parameter. Which child comes back is decided by the query text
            // in entry 11278, not by this method.
            string sql = Resources2.StringTable.GetText2(11278);
            object[] parameters = new object[] { parentId };
            return this.CreateSession().GetFristEntityByWhere<Renrafen.ToolBox.DbEntity.Sys_sysAddress>(sql, parameters);
        }

        /// <summary>
        /// 根据ID获取系统地址
        /// </summary>
        /// <param name="sysDistrictId">地址ID</param>
        /// <returns>系统地址</returns>
        public Renrafen.ToolBox.DbEntity.Sys_sysAddress GetSysDistrictById(int sysDistrictId)
        {
            // Fetches from the database on every call, even though the cached address table holds
            // the same entity type.
            string sql = Resources2.StringTable.GetText2(11362);
            object[] parameters = new object[] { sysDistrictId };
            return this.CreateSession().GetFristEntityByWhere<Renrafen.ToolBox.DbEntity.Sys_sysAddress>(sql, parameters);
        }

        /// <summary>
        /// 根据平台ID和名称返回地址
        /// </summary>
        /// <param name="sysId">平台ID</param>
        /// <param name="name">地址名称</param>
        /// <returns>系统地址</returns>
        public Renrafen.ToolBox.DbEntity.Sys_sysAddress GetAddressBySysIdAndName(int sysId, string name)
        {
            // A null or empty name returns null before the address cache is loaded or read.
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            else
            {
                System.Data.DataTable addressTable = this.SysAddressDt;
                // The filter joins entries 10124, 11402 and 4786 around sysId and the processed
                // name. When two rows share a name under one sysId, only the one Select lists
                // first is converted and returned.
                System.Data.DataRow[] rows = addressTable.Select(Resources2.StringTable.GetText2(10124) + sysId + Resources2.StringTable.GetText2(11402) + Renrafen.DataUtil.DbUtil.OerateSpecialChar(name) + Resources2.StringTable.GetText2(4786));
                if (rows.Length > 0)
                {
                    System.Data.DataTable resultTable = CopyRowToTable(addressTable, rows[0]);
                    System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysAddress> addressList = Renrafen.ToolBox.DbEntity.Sys_sysAddress.TransDataTableToEntityList(resultTable);
                    if (addressList.Count > 0)
                    {
                        return addressList[0];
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
        }

        /// <summary>
        /// 根据父地址的code获取地址列表
        /// </summary>
        /// <param name="sysId">平台ID</param>
        /// <param name="parentCode">父地址code</param>
        /// <returns>地址列表</returns>
        public System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysAddress> GetAddressBySysIdAndParentCode(int sysId, string parentCode)
        {
            // 0 is the fallback parent ID. It is used when parentCode is null or empty and also
            // when no cached row matches, so both cases fall through to the parent-ID lookup with
            // 0.
            int parentId = 0;
            if (!string.IsNullOrEmpty(parentCode))
            {
                System.Data.DataTable addressTable = this.SysAddressDt;
                System.Data.DataRow[] rows = addressTable.Select(Resources2.StringTable.GetText2(10124) + sysId + Resources2.StringTable.GetText2(11434) + Renrafen.DataUtil.DbUtil.OerateSpecialChar(parentCode) + Resources2.StringTable.GetText2(4786));
                if (rows.Length > 0)
                {
                    // Reads the column named by entry 1008 from the first matching row, and
                    // DataConvert.ToInt turns it into the parent ID. Example: if that row holds
                    // 42, the call becomes GetAddressBySysIdAndParentId(sysId, 42).
                    parentId = Renrafen.CommonUtil.DataConvert.ToInt(rows[0][Resources2.StringTable.GetText2(1008)]);
                }
            }
            // Delegates to the parent-ID lookup, so both methods share one filter over the cached
            // table.
            return this.GetAddressBySysIdAndParentId(sysId, parentId);
        }

        /// <summary>
        /// 根据父地址ID获取地址列表
        /// </summary>
        /// <param name="sysId">平台ID</param>
        /// <param name="parentId">父地址ID</param>
        /// <returns>地址列表</returns>
        public System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysAddress> GetAddressBySysIdAndParentId(int sysId, int parentId)
        {
            System.Data.DataTable addressTable = this.SysAddressDt;
            // sysId and parentId are both ints, so they are placed into the Select filter directly
            // without OerateSpecialChar. Entries 10124 and 11468 supply the rest of the
            // expression.
            System.Data.DataRow[] rows = addressTable.Select(Resources2.StringTable.GetText2(10124) + sysId + Resources2.StringTable.GetText2(11468) + parentId);
            System.Data.DataTable resultTable = CopyRowsToTable(addressTable, rows);
            return Renrafen.ToolBox.DbEntity.Sys_sysAddress.TransDataTableToEntityList(resultTable);
        }

        /// <summary>
        /// 获取枚举值名称
        /// </summary>
        /// <param name="sysId">平台ID</param>
        /// <param name="type">枚举类型</param>
        /// <param name="value">枚举值</param>
        /// <returns>名称</returns>
        public string GetEnumItemName(int sysId, string type, string value)
        {
            System.Data.DataTable enumItemTable = this.SysEnumItemDt;
            // sysId, type and value are combined into one filter. Both string arguments go through
            // OerateSpecialChar before being placed between entries 10140, 11500 and 4786.
            System.Data.DataRow[] rows = enumItemTable.Select(Resources2.StringTable.GetText2(10124) + sysId + Resources2.StringTable.GetText2(10140) + Renrafen.DataUtil.DbUtil.OerateSpecialChar(type) + Resources2.StringTable.GetText2(11500) + Renrafen.DataUtil.DbUtil.OerateSpecialChar(value) + Resources2.StringTable.GetText2(4786));
            if (rows.Length > 0)
            {
                // Only the first matching row is read, and its column named by entry 11530 is
                // converted with DataConvert.ToString. No match returns string.Empty.
                return Renrafen.CommonUtil.DataConvert.ToString(rows[0][Resources2.StringTable.GetText2(11530)]);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 根据系统地址向其他系统转换
        /// </summary>
        /// <param name="fromSysId">平台ID</param>
        /// <param name="fromCode">地址编码</param>
        /// <param name="isCityLev">是否到市级</param>
        /// <param name="toSysId">目标系统ID</param>
        /// <returns>目标系统地址</returns>
        public Renrafen.ToolBox.DbEntity.Sys_sysAddress ConvertAddressToOtherSys(int fromSysId, string fromCode, bool isCityLev, int toSysId)
        {
            // The level defaults to 4 and drops to 3 when isCityLev is true.
            int level = 4;
            if (isCityLev)
            {
                level = 3;
            }
            string sql = Resources2.StringTable.GetText2(11558);
            // level appears twice in the array, so the query in entry 11558 receives it at two
            // parameter positions. Example: isCityLev true gives {fromSysId, fromCode, toSysId, 3,
            // 3}.
            object[] parameters = new object[] { fromSysId, fromCode, toSysId, level, level };
            System.Data.DataTable resultTable = this.CreateSession().GetDataTable(sql, parameters);
            System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysAddress> addressList = Renrafen.ToolBox.DbEntity.Sys_sysAddress.TransDataTableToEntityList(resultTable);
            // Several rows may come back. Only the first converted entity is returned, and null
            // when the conversion yields none.
            return addressList.Count > 0 ? addressList[0] : null;
        }

        /// <summary>
        /// 亚马逊节点分类枚举
        /// </summary>
        /// <param name="type">一级分类（英文）</param>
        /// <param name="lev">等级分类</param>
        /// <returns>亚马逊节点分类列表</returns>
        public System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Amazon_browseNode> GetAmazonBrowseNodeList(string type, int lev)
        {
            // lev is an int and is concatenated into the text between entries 12390 and 12492
            // rather than bound as a parameter, which is why the query below runs with null
            // parameters.
            string sql = Resources2.StringTable.GetText2(12390) + lev + Resources2.StringTable.GetText2(12492);
            // A null or empty type keeps the level-only query. Otherwise the processed type is
            // appended between entries 12516 and 4786.
            if (!string.IsNullOrEmpty(type))
            {
                sql = sql + Resources2.StringTable.GetText2(12516) + Renrafen.DataUtil.DbUtil.OerateSpecialChar(type) + Resources2.StringTable.GetText2(4786);
            }
            System.Data.DataTable resultTable = this.CreateSession().GetDataTable(sql, null);
            System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Amazon_browseNode> nodeList = Renrafen.ToolBox.DbEntity.Amazon_browseNode.TransDataTableToEntityList(resultTable);
            return nodeList;
        }

        /// <summary>
        /// 根据ID获取亚马逊节点分类
        /// </summary>
        /// <param name="id">亚马逊节点分类ID</param>
        /// <returns>亚马逊节点分类</returns>
        public Renrafen.ToolBox.DbEntity.Amazon_browseNode GetAmazonBrowseNodeById(int id)
        {
            // id is the only positional parameter for entry 12542.
            string sql = Resources2.StringTable.GetText2(12542);
            return this.CreateSession().GetFristEntityByWhere<Renrafen.ToolBox.DbEntity.Amazon_browseNode>(sql, new object[] { id });
        }

        /// <summary>
        /// 获取亚马逊节点分类
        /// </summary>
        /// <param name="path">亚马逊类目路径</param>
        /// <returns>亚马逊节点分类</returns>
        public System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Amazon_browseNode> GetAmazonBrowseNodeListByName(string path)
        {
            // The path is spliced between entries 12578 and 6250 after OerateSpecialChar, and null
            // is passed for parameters because nothing is left to bind. A null path reaches
            // OerateSpecialChar unchanged, whereas the district name lookups replace null with an
            // empty string first.
            string sql = Resources2.StringTable.GetText2(12578) + Renrafen.DataUtil.DbUtil.OerateSpecialChar(path) + Resources2.StringTable.GetText2(6250);
            return this.CreateSession().GetEntityListByWhere<Renrafen.ToolBox.DbEntity.Amazon_browseNode>(sql, null);
        }

        /// <summary>
        /// 获取没有子类的亚马逊分类
        /// </summary>
        /// <returns>亚马逊分类导出</returns>
        public System.Collections.Generic.Dictionary<int, int> GetAllSortIdWhichHasNoChild()
        {
            // Runs entry 12626 and reads only column 0 of each result row.
            string sql = Resources2.StringTable.GetText2(12626);
            System.Data.DataTable resultTable = this.CreateSession().GetDataTable(sql, null);
            System.Collections.Generic.Dictionary<int, int> sortIds = new System.Collections.Generic.Dictionary<int, int>();
            // rowCount is captured once before the loop. sortId is declared in the initializer so
            // it can share the for statement.
            for (int rowCount = resultTable.Rows.Count, sortId = 0, index = 0; index < rowCount; index++)
            {
                sortId = Renrafen.CommonUtil.DataConvert.ToInt(resultTable.Rows[index][0]);
                // The dictionary maps each ID to itself and works as a set. A repeated ID
                // overwrites its own entry instead of throwing as Add would. Example: rows 5, 7, 5
                // give {5:5, 7:7}.
                sortIds[sortId] = sortId;
            }
            return sortIds;
        }

        /// <summary>
        /// 获取快递公司列表
        /// </summary>
        /// <returns>快递公司实体列表</returns>
        public System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_shipCompany> GetShipCompanyList()
        {
            // Returns every row produced by entry 10076, mapped to Sys_shipCompany; no filter or
            // parameter is applied here.
            string sql = Resources2.StringTable.GetText2(10076);
            return this.CreateSession().GetEntityListByWhere<Renrafen.ToolBox.DbEntity.Sys_shipCompany>(sql, null);
        }

        /// <summary>
        /// 根据ID获取快递公司信息
        /// </summary>
        /// <param name="id">快递公司ID</param>
        /// <returns>快递公司实体</returns>
        public Renrafen.ToolBox.DbEntity.Sys_shipCompany GetShipCompanyById(int id)
        {
            // A primary-key lookup through GetEntityByKey, with no string-table query involved.
            return this.CreateSession().GetEntityByKey<Renrafen.ToolBox.DbEntity.Sys_shipCompany>(id);
        }

        /// <summary>
        /// 根据地址名称获取区域
        /// </summary>
        /// <param name="parentId">父地区ID</param>
        /// <param name="districtName">地区名称</param>
        /// <returns>地区</returns>
        public Renrafen.ToolBox.DbEntity.Sys_sysDistrict GetDistrictByName(int parentId, string districtName)
        {
            string sql = string.Empty;
            object[] parameters = null;
            // A null districtName becomes an empty string before OerateSpecialChar, and the result
            // is placed between entries 12748 and 12812. parentId is still bound as a parameter,
            // so the query mixes spliced text with one positional value.
            sql = Resources2.StringTable.GetText2(12748) + Renrafen.DataUtil.DbUtil.OerateSpecialChar(districtName ?? string.Empty) + Resources2.StringTable.GetText2(12812);
            parameters = new object[] { parentId };
            return this.CreateSession().GetFristEntityByWhere<Renrafen.ToolBox.DbEntity.Sys_sysDistrict>(sql, parameters);
        }

        /// <summary>
        /// 根据地址名称获取区域列表
        /// </summary>
        /// <param name="parentId">父地区ID</param>
        /// <param name="districtName">地区名称</param>
        /// <returns>地区列表</returns>
        public System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> GetDistrictListByName(int parentId, string districtName)
        {
            string sql = string.Empty;
            object[] parameters = null;
            // Uses the same query text and parameter as GetDistrictByName. The only difference is
            // that every matching district is returned instead of one.
            sql = Resources2.StringTable.GetText2(12748) + Renrafen.DataUtil.DbUtil.OerateSpecialChar(districtName ?? string.Empty) + Resources2.StringTable.GetText2(12812);
            parameters = new object[] { parentId };
            return this.CreateSession().GetEntityListByWhere<Renrafen.ToolBox.DbEntity.Sys_sysDistrict>(sql, parameters);
        }

        /// <summary>
        /// 根据地址ID获取地区信息
        /// </summary>
        /// <param name="districtId">地区ID</param>
        /// <returns>地区</returns>
        public Renrafen.ToolBox.DbEntity.Sys_sysDistrict GetDistrictById(int districtId)
        {
            string sql = string.Empty;
            object[] parameters = null;
            sql = Resources2.StringTable.GetText2(12840);
            // districtId is the only parameter for entry 12840.
            parameters = new object[] { districtId };
            return this.CreateSession().GetFristEntityByWhere<Renrafen.ToolBox.DbEntity.Sys_sysDistrict>(sql, parameters);
        }

        /// <summary>
        /// 根据地址父ID获取区域列表
        /// </summary>
        /// <param name="parentId">父地区ID</param>
        /// <param name="districtId">地区ID</param>
        /// <returns>地区列表</returns>
        public System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> GetDistrictByParentId(int parentId, int districtId)
        {
            string sql = string.Empty;
            object[] parameters = null;
            sql = Resources2.StringTable.GetText2(12856);
            // The parameter order is parentId then districtId, and it must match the query text in
            // entry 12856.
            parameters = new object[] { parentId, districtId };
            return this.CreateSession().GetEntityListByWhere<Renrafen.ToolBox.DbEntity.Sys_sysDistrict>(sql, parameters);
        }

        /// <summary>
        /// 根据地址父名称获取区域列表
        /// </summary>
        /// <param name="parentId">父地区ID</param>
        /// <param name="parentName">父地区名称</param>
        /// <returns>地区列表</returns>
        public System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> GetDistrictByParentName(int parentId, string parentName)
        {
            string sql = string.Empty;
            object[] parameters = null;
            // A null or empty parentName selects entry 12932. Otherwise the processed name is
            // spliced between entries 13004 and 12812. Both branches bind parentId as the only
            // parameter.
            if (string.IsNullOrEmpty(parentName))
            {
                sql = Resources2.StringTable.GetText2(12932);
                parameters = new object[] { parentId };
            }
            else
            {
                sql = Resources2.StringTable.GetText2(13004) + Renrafen.DataUtil.DbUtil.OerateSpecialChar(parentName) + Resources2.StringTable.GetText2(12812);
                parameters = new object[] { parentId };
            }
            // Every matching district is returned as a list from the database on each call;
            // nothing here is cached.
            return this.CreateSession().GetEntityListByWhere<Renrafen.ToolBox.DbEntity.Sys_sysDistrict>(sql, parameters);
        }
    }
}
