/*
 * Reads the current user's items and, for a given item id, its pictures, description content,
 * category and properties. Each method reads a fresh Session and runs one where-filtered query. It
 * then returns an empty list in place of a null or empty result. The per-item readers match the
 * itemid column of their child tables, so the id passed in is an Sp_item id.
 */
using System.Collections.Generic;
using Renrafen.Tool.BookGather.IDao;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.BookGather.Common;

namespace Renrafen.Tool.BookGather.Dao
{
   public class ExportAmazonDao : CommonBaseDao, IExportAmazonDao
    {
       /// <summary>  
       /// 检索条件查询宝贝列表 
       /// </summary> 
       /// <returns>宝贝列表</returns>  
       public IList<Sp_item> GetitemList()
       {
           

           var session = Session;
           // Only rows of the logged-in user with sysid 5 and kcitemid 0 are returned. The two
           // numbers are written into the SQL fragment, and the user name goes in through the {0}
           // placeholder.
           var datas = session.GetEntityListByWhere<Sp_item>("renrafenUserName={0} and sysid=5 and kcitemid=0", CurrentLoginUser.UserName);
           if (datas == null || datas.Count == 0)
           {
               return new List<Sp_item>();
           }
           return datas;
       }
       /// <summary>  
       /// 检索条件查询宝贝图片   
       /// </summary> 
       /// <returns>宝贝图片</returns>  
       public IList<Sp_pictures> GetpicturesList(int itemid)
       {

           var session = Session;
           // The item id is bound through {0}, and an id with no pictures yields an empty list,
           // not null.
           var datas = session.GetEntityListByWhere<Sp_pictures>("itemid={0}", itemid);
           if (datas == null || datas.Count == 0)
           {
               return new List<Sp_pictures>();
           }
           return datas;
       }
       /// <summary>  
       /// 检索条件查询宝贝明细   
       /// </summary> 
       /// <returns>宝贝明细</returns>  
       public IList<Sp_itemContent> GetitemContentList(int itemid)
       {

           var session = Session;
           // Same itemid filter as the picture query, applied to the description content table.
           var datas = session.GetEntityListByWhere<Sp_itemContent>("itemid={0}", itemid);
           if (datas == null || datas.Count == 0)
           {
               return new List<Sp_itemContent>();
           }
           return datas;
       }
       /// <summary>  
       /// 检索条件查询宝贝类目

       /// </summary> 
       /// <returns>宝贝类目</returns>  
       public IList<Sp_sysSort> GetsysSortList(int itemid)
       {

           var session = Session;
           // Same itemid filter, applied to the category table.
           var datas = session.GetEntityListByWhere<Sp_sysSort>("itemid={0}", itemid);
           if (datas == null || datas.Count == 0)
           {
               return new List<Sp_sysSort>();
           }
           return datas;
       }
       /// <summary>  
       /// 检索条件查询宝贝属性 
       /// </summary> 
       /// <returns>宝贝属性</returns> 

       public IList<Sp_property> GetpropertyList(int itemid)
       {

           var session = Session;
           // Same itemid filter, applied to the property table; an empty list is returned when
           // nothing matches.
           var datas = session.GetEntityListByWhere<Sp_property>("itemid={0}", itemid);
           if (datas == null || datas.Count == 0)
           {
               return new List<Sp_property>();
           }

           return datas;
       }
}
}
