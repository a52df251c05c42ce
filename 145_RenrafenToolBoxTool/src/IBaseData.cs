/*
 * Declares lookups of platform base data plus conversions of enum items and addresses from one
 * platform to another. Most calls take a sysId choosing the platform; id-based calls such as
 * GetSysDistrictById and GetDistrictById take none.
 */
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// Base data shared by all tools: enum items, districts, addresses, ship companies and Amazon browse nodes, each keyed by platform (sysId).
    /// </summary>
    public interface IBaseData
    {
        IList<Sys_sysEnumItem> GetEnumItemByCode(int sysId, string enumCode);

        /// <summary>
        /// Argument order differs from GetEnumItemByCode: enumCode comes first, then the source
        /// sysId, the item value and the target platform; the result is a list, not one item.
        /// </summary>
        IList<Sys_sysEnumItem> ConvertEnumItemToOtherSys(string enumCode, int sysId, string enumItemValue, int otherSysId);

        IList<Sys_sysDistrict> GetDistrictByParentCode(int sysId, string parentDistrictCode);

        IList<Sys_sysShipCompany> GetSysShipCompanyInfo(int sysId);

        Sys_sysAddress GetAddressBySysIdAndCode(int sysId, string addressCode);

        IList<Sys_sysAddress> GetAddressBySysIdAndParentCode(int sysId, string parentCode);

        IList<Sys_sysAddress> GetAddressBySysIdAndParentId(int sysId, int parentId);

        Sys_sysAddress GetAddressBySysIdAndName(int sysId, string addressName);

        Sys_sysAddress GetSysDistrictByTD(string addressName);

        Sys_sysAddress GetFirstChildDistrict(int parentId);

        Sys_sysAddress GetSysDistrictById(int id);

        string GetEnumItemName(int sysId, string enumCode, string enumValue);

        /// <summary>
        /// isProvince is passed alongside the code; the result is one address on otherSysId, where
        /// ConvertEnumItemToOtherSys returns a list.
        /// </summary>
        Sys_sysAddress ConvertAddressToOtherSys(int sysId, string addressCode, bool isProvince, int otherSysId);

        /// <summary>
        /// The parameter is spelled prentId; named arguments must use that spelling.
        /// </summary>
        IList<Amazon_browseNode> GetAmazonBrowseNodeList(string name, int prentId);

        Amazon_browseNode GetAmazonBrowseNodeById(int id);

        IList<Amazon_browseNode> GetAmazonBrowseNodeListByName(string name);

        IList<Sys_shipCompany> GetShipCompanyList();

        Sys_shipCompany GetShipCompanyById(int id);

        Sys_sysDistrict GetDistrictByName(int sysId, string districtName);

        IList<Sys_sysDistrict> GetDistrictListByName(int sysId, string districtName);

        Sys_sysDistrict GetDistrictById(int districtId);

        IList<Sys_sysDistrict> GetDistrictByParentId(int sysId, int parentId);

        IList<Sys_sysDistrict> GetDistrictByParentName(int sysId, string parentDistrictName);
    }
}
