/*
 * Read-only access to locally stored base data: enum items, districts, addresses, ship companies
 * and Amazon browse nodes. Nearly every method hands its arguments unchanged to the IBaseDataDao
 * passed to the constructor and returns the result as is, so null, empty and not-found handling
 * comes from the DAO. The only added logic is in the two Amazon browse node queries, which mark
 * each returned node with a hasChild value in its EntityCustom by checking its Id against a
 * dictionary of ids loaded from the DAO.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Service.ToolServer
{
    /// <summary>
    /// Keeps no state besides the DAO, so its behaviour is the DAO's plus the hasChild tagging on
    /// Amazon nodes.
    /// </summary>
    class BaseDataService : IBaseDataService
    {
        #region 变量
        IBaseDataDao _baseDataDao = null;
        #endregion

        #region 构造函数
        /// <summary>
        /// The DAO is not checked for null; every method calls it directly.
        /// </summary>
        public BaseDataService(IBaseDataDao baseDataDao)
        {
            this._baseDataDao = baseDataDao;
        }
        #endregion

        #region IBaseDataService 成员

        /// <summary>
        /// Direct pass-through; sysId chooses which system's enum items are read.
        /// </summary>
        public IList<Sys_sysEnumItem> GetEnumItemByCode(int sysId, string enumCode)
        {
            return this._baseDataDao.GetEnumItemByCode(sysId, enumCode);
        }

        /// <summary>
        /// Looks up the item with enumItemValue under enumCode in sysId and returns the matching
        /// items of otherSysId, all through the DAO.
        /// </summary>
        public IList<Sys_sysEnumItem> ConvertEnumItemToOtherSys(string enumCode, int sysId, string enumItemValue,
            int otherSysId)
        {
            return this._baseDataDao.ConvertEnumItemToOtherSys(enumCode, sysId, enumItemValue, otherSysId);
        }

        public IList<Sys_sysDistrict> GetDistrictByParentCode(int sysId, string parentDistrictCode)
        {
            return this._baseDataDao.GetDistrictByParentCode(sysId, parentDistrictCode);
        }

        public IList<Sys_sysShipCompany> GetSysShipCompanyInfo(int sysId)
        {
            return this._baseDataDao.GetSysShipCompanyInfo(sysId);
        }

        /// <summary>
        /// The address lookups below differ only in the key they give the DAO: a code, a parent
        /// code, a parent id or a name, always within one sysId.
        /// </summary>
        public Sys_sysAddress GetAddressBySysIdAndCode(int sysId, string addressCode)
        {
            return this._baseDataDao.GetAddressBySysIdAndCode(sysId, addressCode);
        }

        public IList<Sys_sysAddress> GetAddressBySysIdAndParentCode(int sysId, string parentCode)
        {
            return this._baseDataDao.GetAddressBySysIdAndParentCode(sysId, parentCode);
        }

        public IList<Sys_sysAddress> GetAddressBySysIdAndParentId(int sysId, int parentId)
        {
            return this._baseDataDao.GetAddressBySysIdAndParentId(sysId, parentId);
        }

        public Sys_sysAddress GetAddressBySysIdAndName(int sysId, string addressName)
        {
            return this._baseDataDao.GetAddressBySysIdAndName(sysId, addressName);
        }

        /// <summary>
        /// Only this lookup and the next two take no sysId; the DAO resolves the address from the
        /// name or id alone.
        /// </summary>
        public Sys_sysAddress GetSysDistrictByTD(string addressName)
        {
            return this._baseDataDao.GetSysDistrictByTD(addressName);
        }

        public Sys_sysAddress GetFirstChildDistrict(int parentId)
        {
            return this._baseDataDao.GetFirstChildDistrict(parentId);
        }

        public Sys_sysAddress GetSysDistrictById(int id)
        {
            return this._baseDataDao.GetSysDistrictById(id);
        }

        #region  其他

        /// <summary>
        /// Returns the display name of one enum value as the DAO resolves it for the given system
        /// and enum code.
        /// </summary>
        public string GetEnumItemName(int sysId, string enumCode, string enumValue)
        {
            return this._baseDataDao.GetEnumItemName(sysId, enumCode, enumValue);
        }

        /// <summary>
        /// isProvince is passed through so the DAO can tell which address level addressCode belongs
        /// to.
        /// </summary>
        public Sys_sysAddress ConvertAddressToOtherSys(int sysId, string addressCode, bool isProvince, int otherSysId)
        {
            return this._baseDataDao.ConvertAddressToOtherSys(sysId, addressCode, isProvince, otherSysId);
        }

        /// <summary>
        /// Result is the DAO's node list, each node tagged with hasChild.
        /// </summary>
        public IList<Amazon_browseNode> GetAmazonBrowseNodeList(string name, int prentId)
        {
            IList<Amazon_browseNode> listAmazonCate = this._baseDataDao.GetAmazonBrowseNodeList(name, prentId);

            //批量查询amazon商品是否存在其搜索分类中，至于会不会存在亚马逊新建的搜索分类个数，比对电子的会有较大出入，但是这里不是显示的重点
            Dictionary<int, int> dicAllSortIdHasMap = this._baseDataDao.GetAllSortIdWhichHasNoChild();

            // If the node list or the dictionary is null or empty, no node is tagged and
            // EntityCustom has no hasChild value, so readers must allow for it to be missing.
            if (listAmazonCate != null && listAmazonCate.Count > 0 && dicAllSortIdHasMap != null && dicAllSortIdHasMap.Count > 0)
            {
                foreach (Amazon_browseNode cate in listAmazonCate)
                {
                    if (dicAllSortIdHasMap.ContainsKey(cate.Id))
                    {
                        // With ids {5, 9} in the dictionary, a node with Id 5 gets true and one
                        // with Id 7 gets false.
                        cate.EntityCustom.SetValue("hasChild", true);
                    }
                    else
                    {
                        cate.EntityCustom.SetValue("hasChild", false);
                    }
                }
            }
            return listAmazonCate;
        }

        /// <summary>
        /// Returns the node without any hasChild tagging, unlike the two list queries.
        /// </summary>
        public Amazon_browseNode GetAmazonBrowseNodeById(int id)
        {
            return this._baseDataDao.GetAmazonBrowseNodeById(id);
        }

        /// <summary>
        /// Same tagging as GetAmazonBrowseNodeList, but the nodes are selected only by name.
        /// </summary>
        public IList<Amazon_browseNode> GetAmazonBrowseNodeListByName(string name)
        {
            IList<Amazon_browseNode> listAmazonCate = this._baseDataDao.GetAmazonBrowseNodeListByName(name);

            //批量查询amazon商品是否存在其搜索分类中，至于会不会存在亚马逊新建的搜索分类个数，比对电子的会有较大出入，但是这里不是显示的重点
            Dictionary<int, int> dicAllSortIdHasMap = this._baseDataDao.GetAllSortIdWhichHasNoChild();

            // Same rule: no tagging when either collection is null or empty.
            if (listAmazonCate != null && listAmazonCate.Count > 0 && dicAllSortIdHasMap != null && dicAllSortIdHasMap.Count > 0)
            {
                foreach (Amazon_browseNode cate in listAmazonCate)
                {
                    if (dicAllSortIdHasMap.ContainsKey(cate.Id))
                    {
                        cate.EntityCustom.SetValue("hasChild", true);
                    }
                    else
                    {
                        cate.EntityCustom.SetValue("hasChild", false);
                    }
                }
            }
            return listAmazonCate;
        }

        /// <summary>
        /// Ship company queries are pass-throughs to the DAO.
        /// </summary>
        public IList<Sys_shipCompany> GetShipCompanyList()
        {
            return this._baseDataDao.GetShipCompanyList();
        }

        public Sys_shipCompany GetShipCompanyById(int id)
        {
            return this._baseDataDao.GetShipCompanyById(id);
        }

        #endregion

        /// <summary>
        /// 根据地区名称获取地区信息
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="districtName"></param>
        /// <returns></returns>
        public Sys_sysDistrict GetDistrictByName(int sysId, string districtName)
        {
            // Returns a single district for the name; GetDistrictListByName below returns all
            // matching districts.
            return this._baseDataDao.GetDistrictByName(sysId, districtName);
        }

        /// <summary>
        /// 根据地区名称获取地区信息列表
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="districtName"></param>
        /// <returns></returns>
        public IList<Sys_sysDistrict> GetDistrictListByName(int sysId, string districtName)
        {
            return this._baseDataDao.GetDistrictListByName(sysId, districtName);
        }

        /// <summary>
        /// 根据地区id获取地区信息
        /// </summary>
        /// <param name="districtId"></param>
        /// <returns></returns>
        public Sys_sysDistrict GetDistrictById(int districtId)
        {
            // Looks up by id alone, with no sysId.
            return this._baseDataDao.GetDistrictById(districtId);
        }

        /// <summary>
        /// 根据地区父Id获取地区结合
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="parentId"></param>
        /// <returns></returns>
        public IList<Sys_sysDistrict> GetDistrictByParentId(int sysId, int parentId)
        {
            // Children by parent id within sysId; GetDistrictByParentName below does the same by
            // parent name.
            return this._baseDataDao.GetDistrictByParentId(sysId, parentId);
        }

        /// <summary>
        /// 根据地区父名获取地区结合
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="parentDistrictName"></param>
        /// <returns></returns>
        public IList<Sys_sysDistrict> GetDistrictByParentName(int sysId, string parentDistrictName)
        {
            return this._baseDataDao.GetDistrictByParentName(sysId, parentDistrictName);
        }
        #endregion
    }
}
