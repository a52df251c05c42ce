/*
 * Exposes base reference data to the tool layer by forwarding every call to an injected
 * IBaseDataService: enum items, districts, addresses, ship companies and Amazon browse nodes.
 * Arguments pass through in the order received, and results, lists or single entities, come back
 * unchanged. The class holds only the service reference and does no caching or null checks.
 */
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Presenter.ToolServer
{
    class BaseData : IBaseData
    {
        /// <summary>
        /// Assigned once in the constructor and read by every method; a null service fails only
        /// when a method is first called.
        /// </summary>
        IBaseDataService service = null;

        public BaseData(IBaseDataService service)
        {
            this.service = service;
        }

        public IList<Sys_sysEnumItem> GetEnumItemByCode(int sysId, string enumCode)
        {
            return service.GetEnumItemByCode(sysId,enumCode);
        }

        /// <summary>
        /// Takes enumCode before sysId, the reverse of GetEnumItemByCode; enumItemValue and both
        /// system ids are forwarded for the service to convert.
        /// </summary>
        public IList<Sys_sysEnumItem> ConvertEnumItemToOtherSys(string enumCode, int sysId, string enumItemValue, int otherSysId)
        {
            return service.ConvertEnumItemToOtherSys(enumCode, sysId, enumItemValue, otherSysId);
        }

        public IList<Sys_sysDistrict> GetDistrictByParentCode(int sysId, string parentDistrictCode)
        {
            return service.GetDistrictByParentCode(sysId, parentDistrictCode);
        }

        public IList<Sys_sysShipCompany> GetSysShipCompanyInfo(int sysId)
        {
            return service.GetSysShipCompanyInfo(sysId);
        }

        public Sys_sysAddress GetAddressBySysIdAndCode(int sysId, string addressCode)
        {
            return service.GetAddressBySysIdAndCode(sysId, addressCode);
        }

        public IList<Sys_sysAddress> GetAddressBySysIdAndParentCode(int sysId, string parentCode)
        {
            return service.GetAddressBySysIdAndParentCode(sysId, parentCode);
        }

        public IList<Sys_sysAddress> GetAddressBySysIdAndParentId(int sysId, int parentId)
        {
            return service.GetAddressBySysIdAndParentId(sysId,parentId);
        }

        public Sys_sysAddress GetAddressBySysIdAndName(int sysId, string addressName)
        {
            return service.GetAddressBySysIdAndName(sysId,addressName);
        }

        /// <summary>
        /// Unlike the other address lookups, this takes no sysId, only a name.
        /// </summary>
        public Sys_sysAddress GetSysDistrictByTD(string addressName)
        {
            return service.GetSysDistrictByTD(addressName);
        }

        public Sys_sysAddress GetFirstChildDistrict(int parentId)
        {
            return service.GetFirstChildDistrict(parentId);
        }

        /// <summary>
        /// Returns Sys_sysAddress, whereas GetDistrictById below returns Sys_sysDistrict; the two
        /// id lookups reach different service methods and entity types.
        /// </summary>
        public Sys_sysAddress GetSysDistrictById(int id)
        {
            return service.GetSysDistrictById(id);
        }

        public string GetEnumItemName(int sysId, string enumCode, string enumValue)
        {
            return service.GetEnumItemName(sysId, enumCode, enumValue);
        }
        /// <summary>
        /// isProvince is forwarded unchanged together with the code and both system ids.
        /// </summary>
        public Sys_sysAddress ConvertAddressToOtherSys(int sysId, string addressCode, bool isProvince, int otherSysId)
        {
            return service.ConvertAddressToOtherSys(sysId, addressCode, isProvince, otherSysId);
        }

        /// <summary>
        /// Takes a name plus a parent id; GetAmazonBrowseNodeListByName below looks up by name
        /// alone.
        /// </summary>
        public IList<Amazon_browseNode> GetAmazonBrowseNodeList(string name, int prentId)
        {
            return service.GetAmazonBrowseNodeList(name, prentId);
        }


        public Amazon_browseNode GetAmazonBrowseNodeById(int id)
        {
            return service.GetAmazonBrowseNodeById(id);
        }

        public IList<Amazon_browseNode> GetAmazonBrowseNodeListByName(string name)
        {
            return service.GetAmazonBrowseNodeListByName(name);
        }

        /// <summary>
        /// These ship-company reads take no sysId, unlike GetSysShipCompanyInfo, which is keyed by
        /// system.
        /// </summary>
        public IList<Sys_shipCompany> GetShipCompanyList()
        {
            return service.GetShipCompanyList();
        }

        public Sys_shipCompany GetShipCompanyById(int id)
        {
            return service.GetShipCompanyById(id);
        }

        /// <summary>
        /// The name lookup that returns one entity and GetDistrictListByName, which returns a list,
        /// are separate service calls.
        /// </summary>
        public Sys_sysDistrict GetDistrictByName(int sysId, string districtName)
        {
            return service.GetDistrictByName(sysId, districtName);
        }

        public IList<Sys_sysDistrict> GetDistrictListByName(int sysId, string districtName)
        {
            return service.GetDistrictListByName(sysId, districtName);
        }

        public Sys_sysDistrict GetDistrictById(int districtId)
        {
            return service.GetDistrictById(districtId);
        }


        /// <summary>
        /// Children can be listed by parent id or parent name, each within a sysId;
        /// GetDistrictByParentCode above does the same by code.
        /// </summary>
        public IList<Sys_sysDistrict> GetDistrictByParentId(int sysId, int parentId)
        {
            return service.GetDistrictByParentId(sysId, parentId);
        }

        public IList<Sys_sysDistrict> GetDistrictByParentName(int sysId, string parentDistrictName)
        {
            return service.GetDistrictByParentName(sysId, parentDistrictName);
        }
    }
}
