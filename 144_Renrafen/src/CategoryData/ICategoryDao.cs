/*
 * Declares a data-access contract over IDaoBase for lookup data: enum items, addresses, districts,
 * shipping companies and Amazon browse nodes, most of them scoped by an int sysId. Single lookups
 * return one entity and list lookups return an IList, and the convert methods take both a source
 * and a target system id.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
                                                
namespace CategoryData {
    internal interface ICategoryDao : Renrafen.ToolBox.Common.IDaoBase {
        /// <summary>
        /// Returns an int-to-int dictionary and takes no arguments; GetShipCompanyList is the only
        /// other member here without parameters.
        /// </summary>
        System.Collections.Generic.Dictionary<int, int> GetAllSortIdWhichHasNoChild();
        /// <summary>
        /// Keyed by a string parent node id and an int site id rather than a sysId.
        /// </summary>
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Amazon_browseNode> GetAmazonBrowseNodeList(string parentNodeId, int siteId);
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysEnumItem> GetEnumItemByCode(int sysId, string enumCode);
        string GetEnumItemName(int sysId, string enumCode, string itemValue);
        /// <summary>
        /// Takes the address code as a string plus a byName flag and returns a single
        /// Sys_sysAddress, while the enum conversion below returns a list.
        /// </summary>
        Renrafen.ToolBox.DbEntity.Sys_sysAddress ConvertAddressToOtherSys(int sourceSysId, string addressCode, bool byName, int targetSysId);
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysEnumItem> ConvertEnumItemToOtherSys(string enumCode, int sourceSysId, string itemValue, int targetSysId);
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> GetDistrictByParentCode(int sysId, string parentCode);
        /// <summary>
        /// Returns Sys_sysShipCompany rows for one system; GetShipCompanyList and
        /// GetShipCompanyById work on the separate Sys_shipCompany type.
        /// </summary>
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysShipCompany> GetSysShipCompanyInfo(int sysId);
        Renrafen.ToolBox.DbEntity.Sys_sysAddress GetAddressBySysIdAndCode(int sysId, string code);
        Renrafen.ToolBox.DbEntity.Sys_sysAddress GetAddressBySysIdAndName(int sysId, string name);
        /// <summary>
        /// This member and the next two return Sys_sysAddress even though their names say District,
        /// unlike GetDistrictById and the other GetDistrict members, which return Sys_sysDistrict.
        /// </summary>
        Renrafen.ToolBox.DbEntity.Sys_sysAddress GetSysDistrictByTD(string tdCode);
        Renrafen.ToolBox.DbEntity.Sys_sysAddress GetFirstChildDistrict(int parentId);
        Renrafen.ToolBox.DbEntity.Sys_sysAddress GetSysDistrictById(int id);
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysAddress> GetAddressBySysIdAndParentCode(int sysId, string parentCode);
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysAddress> GetAddressBySysIdAndParentId(int sysId, int parentId);
        Renrafen.ToolBox.DbEntity.Amazon_browseNode GetAmazonBrowseNodeById(int id);
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Amazon_browseNode> GetAmazonBrowseNodeListByName(string name);
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_shipCompany> GetShipCompanyList();
        Renrafen.ToolBox.DbEntity.Sys_shipCompany GetShipCompanyById(int id);
        Renrafen.ToolBox.DbEntity.Sys_sysDistrict GetDistrictByName(int sysId, string name);
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> GetDistrictListByName(int sysId, string name);
        Renrafen.ToolBox.DbEntity.Sys_sysDistrict GetDistrictById(int id);
        /// <summary>
        /// A parent can be given by id here or by name in the next member, both within one sysId.
        /// </summary>
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> GetDistrictByParentId(int sysId, int parentId);
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> GetDistrictByParentName(int sysId, string parentName);
    }
}
