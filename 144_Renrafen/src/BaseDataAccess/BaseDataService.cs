/*
 * Implements IBaseData by forwarding every call, with its arguments unchanged and in the same
 * order, to one SysDictionaryData.ISysDictionaryService received in the constructor, and returning
 * that service's result as is. The lookups cover enum items, districts, addresses, ship companies
 * and Amazon_browseNode records, and most of them are scoped by a sysId. The class holds no state
 * besides that reference and adds no caching, validation or conversion, so what happens on empty
 * codes, unknown ids or null names is decided by the underlying service.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;

namespace BaseDataAccess
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal to its assembly and outside
    /// code reaches it through IBaseData.
    /// </summary>
    class BaseDataService : IBaseData
    {
        /// <summary>
        /// This is the class's only dependency; it is assigned only in the constructor, and every
        /// method below reads it.
        /// </summary>
        private SysDictionaryData.ISysDictionaryService _baseData;

        /// <summary>
        /// The argument is stored without a null check, so a null service surfaces only as a
        /// NullReferenceException on the first forwarded call.
        /// </summary>
        public BaseDataService(SysDictionaryData.ISysDictionaryService o)
        {
            _baseData = null;
            _baseData = o;
        }


        public IList<Sys_sysEnumItem> GetEnumItemByCode(int sysId, string code)
        {
            return _baseData.GetEnumItemByCode(sysId, code);
        }

        /// <summary>
        /// Arguments go through in the order code, typeId, othercode, sysId, with sysId last rather
        /// than first as in most methods here, so keep that order when calling.
        /// </summary>
        public IList<Sys_sysEnumItem> ConvertEnumItemToOtherSys(string code, int typeId, string othercode, int sysId)
        {
            return _baseData.ConvertEnumItemToOtherSys(code, typeId, othercode, sysId);
        }

        public IList<Sys_sysDistrict> GetDistrictByParentCode(int sysId, string code)
        {
            return _baseData.GetDistrictByParentCode(sysId, code);
        }

        public IList<Sys_sysShipCompany> GetSysShipCompanyInfo(int sysId)
        {
            return _baseData.GetSysShipCompanyInfo(sysId);
        }

        public Sys_sysAddress GetAddressBySysIdAndCode(int sysId, string code)
        {
            return _baseData.GetAddressBySysIdAndCode(sysId, code);
        }

        public IList<Sys_sysAddress> GetAddressBySysIdAndParentCode(int sysId, string code)
        {
            return _baseData.GetAddressBySysIdAndParentCode(sysId, code);
        }

        public IList<Sys_sysAddress> GetAddressBySysIdAndParentId(int sysId, int parentId)
        {
            return _baseData.GetAddressBySysIdAndParentId(sysId, parentId);
        }


        public Sys_sysAddress GetAddressBySysIdAndName(int sysId, string name)
        {
            return _baseData.GetAddressBySysIdAndName(sysId, name);
        }

        /// <summary>
        /// Like GetSysDistrictById, this returns Sys_sysAddress rather than the Sys_sysDistrict
        /// returned by GetDistrictById and the other district lookups, matching what the service
        /// returns.
        /// </summary>
        public Sys_sysAddress GetSysDistrictByTD(string td)
        {
            return _baseData.GetSysDistrictByTD(td);
        }

        public Sys_sysAddress GetFirstChildDistrict(int sysId)
        {
            return _baseData.GetFirstChildDistrict(sysId);
        }

        public Sys_sysAddress GetSysDistrictById(int id)
        {
            return _baseData.GetSysDistrictById(id);
        }

        public string GetEnumItemName(int sysId, string code, string typeCode)
        {
            return _baseData.GetEnumItemName(sysId, code, typeCode);
        }

        /// <summary>
        /// Both system ids and the enableFuzzy flag reach the service unchanged, and any matching
        /// rules are applied there.
        /// </summary>
        public Sys_sysAddress ConvertAddressToOtherSys(int outSysId, string outCode, bool enableFuzzy, int inSysId)
        {
            return _baseData.ConvertAddressToOtherSys(outSysId, outCode, enableFuzzy, inSysId);
        }

        public IList<Amazon_browseNode> GetAmazonBrowseNodeList(string countryCode, int sysId)
        {
            return _baseData.GetAmazonBrowseNodeList(countryCode, sysId);
        }

        public Amazon_browseNode GetAmazonBrowseNodeById(int id)
        {
            return _baseData.GetAmazonBrowseNodeById(id);
        }

        public IList<Amazon_browseNode> GetAmazonBrowseNodeListByName(string name)
        {
            return _baseData.GetAmazonBrowseNodeListByName(name);
        }

        public IList<Sys_shipCompany> GetShipCompanyList()
        {
            return _baseData.GetShipCompanyList();
        }

        public Sys_shipCompany GetShipCompanyById(int id)
        {
            return _baseData.GetShipCompanyById(id);
        }


        /// <summary>
        /// This returns a single Sys_sysDistrict, while GetDistrictListByName returns a list for
        /// the same arguments.
        /// </summary>
        public Sys_sysDistrict GetDistrictByName(int sysId, string name)
        {
            return _baseData.GetDistrictByName(sysId, name);
        }

        public IList<Sys_sysDistrict> GetDistrictListByName(int sysId, string name)
        {
            return _baseData.GetDistrictListByName(sysId, name);
        }

        public Sys_sysDistrict GetDistrictById(int id)
        {
            return _baseData.GetDistrictById(id);
        }

        public IList<Sys_sysDistrict> GetDistrictByParentId(int sysId, int parentId)
        {
            return _baseData.GetDistrictByParentId(sysId, parentId);
        }

        public IList<Sys_sysDistrict> GetDistrictByParentName(int sysId, string name)
        {
            return _baseData.GetDistrictByParentName(sysId, name);
        }
    }
}
