/*
 * Declares reference data lookups for addresses, districts, ship companies, enum items and Amazon
 * browse nodes, most of them scoped by a sysId. The Convert methods take a value in one system and
 * return its counterpart in otherSysId. Lookups come in single-entity forms by id, code or name,
 * and in list forms by parent id, parent code or name.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.IService.ToolServer
{
    interface IBaseDataService : IServiceBase
    {
        /// <summary>
        /// Takes both a name and a parent id; GetAmazonBrowseNodeListByName below takes the name
        /// alone.
        /// </summary>
        IList<Amazon_browseNode> GetAmazonBrowseNodeList(string name, int prentId);

        IList<Sys_sysEnumItem> GetEnumItemByCode(int sysId, string enumCode);

        /// <summary>
        /// Returns a list, so one enumItemValue in sysId may map to several items in otherSysId.
        /// </summary>
        IList<Sys_sysEnumItem> ConvertEnumItemToOtherSys(string enumCode, int sysId, string enumItemValue, int otherSysId);

        string GetEnumItemName(int sysId, string enumCode, string enumValue);

        Sys_sysAddress ConvertAddressToOtherSys(int sysId, string addressCode, bool isProvince, int otherSysId);

        IList<Sys_sysDistrict> GetDistrictByParentCode(int sysId, string parentDistrictCode);

        IList<Sys_sysShipCompany> GetSysShipCompanyInfo(int sysId);

        Sys_sysAddress GetAddressBySysIdAndCode(int sysId, string addressCode);

        Sys_sysAddress GetAddressBySysIdAndName(int sysId, string addressName);

        /// <summary>
        /// 通过地址编码获取淘宝的地址
        /// </summary>
        /// <param name="addressName"></param>
        /// <returns></returns>
        Sys_sysAddress GetSysDistrictByTD(string addressName);

        /// <summary>
        /// 获取第一级子地址
        /// </summary>
        /// <param name="parentId"></param>
        /// <returns></returns>
        Sys_sysAddress GetFirstChildDistrict(int parentId);

        Sys_sysAddress GetSysDistrictById(int id);

        IList<Sys_sysAddress> GetAddressBySysIdAndParentCode(int sysId, string parentCode);

        IList<Sys_sysAddress> GetAddressBySysIdAndParentId(int sysId, int parentId);

        Amazon_browseNode GetAmazonBrowseNodeById(int id);

        IList<Amazon_browseNode> GetAmazonBrowseNodeListByName(string name);

        IList<Sys_shipCompany> GetShipCompanyList();

        Sys_shipCompany GetShipCompanyById(int id);

        /// <summary>
        /// Returns one Sys_sysDistrict for a name, while GetDistrictListByName returns a list for
        /// the same inputs.
        /// </summary>
        Sys_sysDistrict GetDistrictByName(int sysId, string districtName);

        IList<Sys_sysDistrict> GetDistrictListByName(int sysId, string districtName);

        Sys_sysDistrict GetDistrictById(int districtId);

        IList<Sys_sysDistrict> GetDistrictByParentId(int sysId, int parentId);

        IList<Sys_sysDistrict> GetDistrictByParentName(int sysId, string parentDistrictName);
    }

}
