  /*
   * Serves dictionary, district, address, shipping-company and browse-node lookups by forwarding
   * each call to the ICategoryDao given at construction. Nearly every method passes its arguments
   * through unchanged and returns the DAO's result as is, so null and empty results come straight
   * from the data layer. The two browse-node list methods add one step: they load the set of ids
   * from GetAllSortIdWhichHasNoChild and set each returned node's CanSelect custom value from that
   * set.
   */
  using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;

namespace App.SystemData
{
    //服务实现；

    //服务实现；
    internal class SystemDataAdapter : SysDictionaryData.ISysDictionaryService, Renrafen.ToolBox.Common.IServiceBase
    {
        /// <summary>
        /// The only state; all methods read it and none replace it after construction.
        /// </summary>
        private CategoryData.ICategoryDao m_MasterDataRepository;

        /// <summary>
        /// categoryDao is not checked; if it is null, every later method throws
        /// NullReferenceException on first use.
        /// </summary>
        public SystemDataAdapter(CategoryData.ICategoryDao categoryDao)
        { 
            m_MasterDataRepository = null;
            m_MasterDataRepository = categoryDao;

        }

      /// <summary>
      /// Pure pass-through: the enum group and item code go to the DAO unchanged.
      /// </summary>
      public IList<Sys_sysEnumItem> GetEnumItemByCode(int p_enumGroupId, string p_enumItemCode)
        {
         //服务层功能函数实现；
    return m_MasterDataRepository.GetEnumItemByCode(p_enumGroupId, p_enumItemCode);

        }
     /// <summary>
     /// Forwards all four arguments in the same order, so the sysMatch value and both group ids
     /// must already be what the DAO expects.
     /// </summary>
     public IList<Renrafen.ToolBox.DbEntity.Sys_sysEnumItem> ConvertEnumItemToOtherSys(string p_sysMatch, int p_FromEnumGroupId, string p_FromEnumItemCode, int p_ToEnumGroupId)
        {
       //服务层功能函数实现；
    return m_MasterDataRepository.ConvertEnumItemToOtherSys(p_sysMatch, p_FromEnumGroupId, p_FromEnumItemCode, p_ToEnumGroupId);

        }
     public IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> GetDistrictByParentCode(int p_sysId, string p_parentCode)
        {
           //服务层功能函数实现；
    return m_MasterDataRepository.GetDistrictByParentCode(p_sysId, p_parentCode);

        }

     public IList<Renrafen.ToolBox.DbEntity.Sys_sysShipCompany> GetSysShipCompanyInfo(int p_sysId)
        {
      //服务层功能函数实现；
    return m_MasterDataRepository.GetSysShipCompanyInfo(p_sysId);

        }
     /// <summary>
     /// Single-address lookups like this one return whatever the DAO yields when nothing matches.
     /// </summary>
     public Sys_sysAddress GetAddressBySysIdAndCode(int p_sysId, string p_code)
        {
      //服务层功能函数实现；
    return m_MasterDataRepository.GetAddressBySysIdAndCode(p_sysId, p_code);

        }
     public IList<Sys_sysAddress> GetAddressBySysIdAndParentCode(int p_sysId, string p_parentCode)
        {
       //服务层功能函数实现；
    return m_MasterDataRepository.GetAddressBySysIdAndParentCode(p_sysId, p_parentCode);

        }
     public IList<Sys_sysAddress> GetAddressBySysIdAndParentId(int p_sysId, int p_parentId)
        {
        	   //服务层功能函数实现；
    return m_MasterDataRepository.GetAddressBySysIdAndParentId(p_sysId, p_parentId);

        }
     public Sys_sysAddress GetAddressBySysIdAndName(int p_sysId, string p_name)
        {
 //服务层功能函数实现；
    return m_MasterDataRepository.GetAddressBySysIdAndName(p_sysId, p_name);

        }
     /// <summary>
     /// Value is handed over untouched; no trimming or case change happens here.
     /// </summary>
     public Sys_sysAddress GetSysDistrictByTD(string Value)
        {
 //服务层功能函数实现；
    return m_MasterDataRepository.GetSysDistrictByTD(Value);

        }

     public Sys_sysAddress GetFirstChildDistrict(int code)
       {
 //服务层功能函数实现；
    return m_MasterDataRepository.GetFirstChildDistrict(code);
       }

     public Sys_sysAddress GetSysDistrictById(int code)
        {
//服务层功能函数实现；
    return m_MasterDataRepository.GetSysDistrictById(code);

        }

     /// <summary>
     /// p_sysMatch comes last here but first in ConvertEnumItemToOtherSys; keep the two orders
     /// straight when calling.
     /// </summary>
     public string GetEnumItemName(int p_enumGroupId, string p_enumItemCode, string p_sysMatch)
        {
 //服务层功能函数实现；
    return m_MasterDataRepository.GetEnumItemName(p_enumGroupId, p_enumItemCode, p_sysMatch);

        }

     public Sys_sysAddress ConvertAddressToOtherSys(int p_fromSysId, string p_code, bool p_byName, int p_toSysId)
        {
 //服务层功能函数实现；
    return m_MasterDataRepository.ConvertAddressToOtherSys(p_fromSysId, p_code, p_byName, p_toSysId);

        }

     /// <summary>
     /// Flags are set only when the list and the id dictionary are both non-empty; otherwise the
     /// nodes come back with no CanSelect value written by this method.
     /// </summary>
     public IList<Amazon_browseNode> GetAmazonBrowseNodeList(string name, int isExport)
     {
         IList<Amazon_browseNode> list = m_MasterDataRepository.GetAmazonBrowseNodeList(name, isExport);
         // Queried fresh on every call, and only its keys are used; the values are ignored.
         Dictionary<int, int> dic = m_MasterDataRepository.GetAllSortIdWhichHasNoChild();
         if (list != null && list.Count > 0 && dic != null && dic.Count > 0)
         {
             foreach (Amazon_browseNode node in list)
             {
                 // A node is selectable exactly when its Id is a key; for example, ids {5, 9} mark
                 // node 5 true and node 7 false.
                 if (dic.ContainsKey(node.Id))
                 {
                     node.EntityCustom.SetValue("CanSelect", true);
                 }
                 else
                 {
                     node.EntityCustom.SetValue("CanSelect", false);
                 }
             }
         }

         // The flags are written onto the nodes the DAO returned, and that same list is handed
         // back.
         return list;
     }

     public Amazon_browseNode GetAmazonBrowseNodeById(int id)
     {
         return m_MasterDataRepository.GetAmazonBrowseNodeById(id);
     }

     /// <summary>
     /// Repeats the CanSelect marking of GetAmazonBrowseNodeList, but the list comes from a
     /// name-only query.
     /// </summary>
     public IList<Amazon_browseNode> GetAmazonBrowseNodeListByName(string name)
     {
         IList<Amazon_browseNode> list = m_MasterDataRepository.GetAmazonBrowseNodeListByName(name);
         Dictionary<int, int> dic = m_MasterDataRepository.GetAllSortIdWhichHasNoChild();
         if (list != null && list.Count > 0 && dic != null && dic.Count > 0)
         {
             foreach (Amazon_browseNode node in list)
             {
                 if (dic.ContainsKey(node.Id))
                 {
                     node.EntityCustom.SetValue("CanSelect", true);
                 }
                 else
                 {
                     node.EntityCustom.SetValue("CanSelect", false);
                 }
             }
         }

         return list;
     }

     /// <summary>
     /// 获取物流公司列表
     /// </summary>
     /// <returns></returns>
     public IList<Sys_shipCompany> GetShipCompanyList()
     {
         // Returns the DAO's list with no filtering or sorting here.
         return m_MasterDataRepository.GetShipCompanyList();
     }

     /// <summary>
     /// 根据ID获取物流公司信息
     /// </summary>
     /// <returns></returns>
     public Sys_shipCompany GetShipCompanyById(int id)
     {
         return m_MasterDataRepository.GetShipCompanyById(id);
     }

     /// <summary>
     /// Like the district methods below it, this forwards straight to the DAO through
     /// this.m_MasterDataRepository.
     /// </summary>
     public Sys_sysDistrict GetDistrictByName(int sysId, string name)
     {
         return this.m_MasterDataRepository.GetDistrictByName(sysId, name);
     }

     public IList<Sys_sysDistrict> GetDistrictListByName(int sysId, string name)
     {
         return this.m_MasterDataRepository.GetDistrictListByName(sysId, name);
     }

     public Sys_sysDistrict GetDistrictById(int Id)
     {
         return this.m_MasterDataRepository.GetDistrictById(Id);
     }

     public IList<Sys_sysDistrict> GetDistrictByParentId(int sysId, int parentId)
     {
         return this.m_MasterDataRepository.GetDistrictByParentId(sysId, parentId);
     }

     public IList<Sys_sysDistrict> GetDistrictByParentName(int sysId, string parentName)
     {
         return this.m_MasterDataRepository.GetDistrictByParentName(sysId, parentName);
     }

    }
}
