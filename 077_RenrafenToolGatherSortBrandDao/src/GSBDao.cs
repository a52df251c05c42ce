/*
 * Stores gathered brand text as Sp_itemContent rows marked with item id 1001, reads them back and
 * deletes them, with each call opening its own session from the base class. The category id
 * travels as a string in Uploadfailmsg, so each row keeps the category it was gathered for.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.GatherSortBrand.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.GatherSortBrand.Dao
{
    public class GSBDao : BaseDao, IGSBDao, IDaoBase
    {
        /// <summary>
        /// 保存采集到的类目Id
        /// </summary>
        /// <param name="gatherBrandInfo">品牌信息</param>
        /// <param name="sortId">类目Id</param>
        public Sp_itemContent SaveSortBrandBySInfo(string gatherBrandInfo, int sortId)
        {

            Session session = Session;
            Sp_itemContent sp_ItemContent = null;
            // Null or empty brand text returns null without inserting anything.
            if (string.IsNullOrEmpty(gatherBrandInfo))
            {
                return sp_ItemContent;
            }
            sp_ItemContent = new Sp_itemContent();
            sp_ItemContent.Itemid = 1001;
            sp_ItemContent.Uploadfailmsg = DataConvert.ToString(sortId);
            sp_ItemContent.Content = gatherBrandInfo;
            try
            {
                //插入
                sp_ItemContent = session.Insert<Sp_itemContent>(sp_ItemContent);

            }
            catch (Exception ex)
            {
                // A failed insert is only logged, so the caller still gets the unsaved entity
                // rather than null.
                Log.WriteLog("类目Id为：" + sortId + "，插入品牌词失败!" + ex);
            }
            return sp_ItemContent;
        }

        /// <summary>
        /// 获取品牌数据
        /// </summary>
        public IList<Sp_itemContent> GetSpItemContentLst()
        {
            Session session = Session;
            return session.GetEntityListByWhere<Sp_itemContent>("itemId={0}", 1001);
        }

        public void ClearGatherBrand()
        {
            Session session = Session;
            // Removes every row with item id 1001, the same set that GetSpItemContentLst returns.
            session.DeleteByWhere<Sp_itemContent>("itemId={0}", 1001);
        }
    }
}
