/*
 * Declares reads of system base data on IDaoBase: enum items, addresses, districts, ship companies
 * and Amazon browse nodes. Most lookups are keyed by an int sysId plus a code, a name or a parent.
 * The conversion methods take both a source sysId and an otherSysId and return the matching data
 * for the other system.
 */
#region

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;

#endregion

namespace Renrafen.ToolBox.IDao.ToolServer {
    // 工具基础数据操作
    internal interface IBaseDataDao : IDaoBase {
        Dictionary<int, int> GetAllSortIdWhichHasNoChild();

        // 获取亚马逊Code列表
        IList<Amazon_browseNode> GetAmazonBrowseNodeList(string name, int prentId);

        IList<Sys_sysEnumItem> GetEnumItemByCode(int sysId, string enumCode);
        string GetEnumItemName(int sysId, string enumCode, string enumValue);
        /// <summary>
        /// Takes the source sysId, an address code, an isProvince flag and otherSysId, and returns
        /// a single Sys_sysAddress rather than a list.
        /// </summary>
        Sys_sysAddress ConvertAddressToOtherSys(int sysId, string addressCode, bool isProvince, int otherSysId);
        /// <summary>
        /// Unlike the address conversion, this returns a list, so one enum item value can
        /// correspond to several items in the other system.
        /// </summary>
        IList<Sys_sysEnumItem> ConvertEnumItemToOtherSys(string enumCode, int sysId, string enumItemValue,int otherSysId);
        IList<Sys_sysDistrict> GetDistrictByParentCode(int sysId, string parentDistrictCode);
        IList<Sys_sysShipCompany> GetSysShipCompanyInfo(int sysId);
        Sys_sysAddress GetAddressBySysIdAndCode(int sysId, string addressCode);
        Sys_sysAddress GetAddressBySysIdAndName(int sysId, string addressName);
        /// <summary>
        /// Takes only an address name with no sysId, unlike GetAddressBySysIdAndName just above.
        /// </summary>
        Sys_sysAddress GetSysDistrictByTD(string addressName);
        Sys_sysAddress GetFirstChildDistrict(int parentId);
        Sys_sysAddress GetSysDistrictById(int id);
        IList<Sys_sysAddress> GetAddressBySysIdAndParentCode(int sysId, string parentCode);
        IList<Sys_sysAddress> GetAddressBySysIdAndParentId(int sysId, int parentId);
        Amazon_browseNode GetAmazonBrowseNodeById(int id);
        IList<Amazon_browseNode> GetAmazonBrowseNodeListByName(string name);

        //获取系统物流公司明细列表
        IList<Sys_shipCompany> GetShipCompanyList();

        // 根据Id获取物流对象
        Sys_shipCompany GetShipCompanyById(int id);

        /// <summary>
        /// Returns one Sys_sysDistrict; the next method takes the same sysId and name but returns
        /// an IList.
        /// </summary>
        Sys_sysDistrict GetDistrictByName(int sysId, string districtName);
        IList<Sys_sysDistrict> GetDistrictListByName(int sysId, string districtName);

        Sys_sysDistrict GetDistrictById(int districtId);
        IList<Sys_sysDistrict> GetDistrictByParentId(int sysId, int parentId);
        IList<Sys_sysDistrict> GetDistrictByParentName(int sysId, string parentDistrictName);
    }
}
