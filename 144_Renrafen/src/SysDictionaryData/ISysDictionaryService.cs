/*
 * Declares a service contract over IServiceBase for dictionary lookups: enum items, addresses,
 * districts, shipping companies and Amazon browse nodes. Its members match ICategoryDao's
 * signatures one for one, except that nothing here corresponds to GetAllSortIdWhichHasNoChild, so
 * each call lines up with a DAO member that takes the same arguments.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
                                                
namespace SysDictionaryData {
    internal interface ISysDictionaryService : Renrafen.ToolBox.Common.IServiceBase {
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Amazon_browseNode> GetAmazonBrowseNodeList(string parentNodeId, int siteId);
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysEnumItem> GetEnumItemByCode(int sysId, string enumCode);
        /// <summary>
        /// Enum conversion takes enumCode first, then source system, item value and target system,
        /// and returns a list rather than one item.
        /// </summary>
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysEnumItem> ConvertEnumItemToOtherSys(string enumCode, int sourceSysId, string itemValue, int targetSysId);
        string GetEnumItemName(int sysId, string enumCode, string itemValue);
        /// <summary>
        /// Address conversion returns one Sys_sysAddress and adds a byName flag next to the code
        /// string.
        /// </summary>
        Renrafen.ToolBox.DbEntity.Sys_sysAddress ConvertAddressToOtherSys(int sourceSysId, string addressCode, bool byName, int targetSysId);
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> GetDistrictByParentCode(int sysId, string parentCode);
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysShipCompany> GetSysShipCompanyInfo(int sysId);
        Renrafen.ToolBox.DbEntity.Sys_sysAddress GetAddressBySysIdAndCode(int sysId, string code);
        Renrafen.ToolBox.DbEntity.Sys_sysAddress GetAddressBySysIdAndName(int sysId, string name);
        /// <summary>
        /// This member, GetFirstChildDistrict and GetSysDistrictById return Sys_sysAddress, while
        /// the GetDistrict members further down return Sys_sysDistrict.
        /// </summary>
        Renrafen.ToolBox.DbEntity.Sys_sysAddress GetSysDistrictByTD(string tdCode);
        Renrafen.ToolBox.DbEntity.Sys_sysAddress GetFirstChildDistrict(int parentId);
        Renrafen.ToolBox.DbEntity.Sys_sysAddress GetSysDistrictById(int id);
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysAddress> GetAddressBySysIdAndParentCode(int sysId, string parentCode);
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysAddress> GetAddressBySysIdAndParentId(int sysId, int parentId);
        Renrafen.ToolBox.DbEntity.Amazon_browseNode GetAmazonBrowseNodeById(int id);
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Amazon_browseNode> GetAmazonBrowseNodeListByName(string name);
        /// <summary>
        /// These two use Sys_shipCompany, a different type from the Sys_sysShipCompany that
        /// GetSysShipCompanyInfo returns for a sysId.
        /// </summary>
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_shipCompany> GetShipCompanyList();
        Renrafen.ToolBox.DbEntity.Sys_shipCompany GetShipCompanyById(int id);
        /// <summary>
        /// This member returns one district and GetDistrictListByName returns a list, for the same
        /// sysId and name arguments.
        /// </summary>
        Renrafen.ToolBox.DbEntity.Sys_sysDistrict GetDistrictByName(int sysId, string name);
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> GetDistrictListByName(int sysId, string name);
        Renrafen.ToolBox.DbEntity.Sys_sysDistrict GetDistrictById(int id);
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> GetDistrictByParentId(int sysId, int parentId);
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> GetDistrictByParentName(int sysId, string parentName);
    }
}
