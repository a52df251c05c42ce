/*
 * Reads and writes the tool's stored items, item content, pictures, properties, video conversion
 * records and history rows. Each read of the inherited Session builds a new session, so multi-step
 * writes capture one in a local and run BeginTransaction, the statements and Commit or Rollback on
 * it. Picture rows are split by picIndex: below 6 are main pictures, 6 and up detail pictures, and
 * 10 to 15 a second main set. Several writers log exceptions and return without rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.CreateVideo.IDao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.CreateVideo.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;

namespace Renrafen.Tool.CreateVideo.Dao
{
    /// <summary>
    /// 创建视频商品编辑
    /// </summary>
    public class CreateVideoDao : CommonBaseDao, ICreateVideoDao
    {

        /// <summary>
        /// 得到商品下图数据
        /// </summary>
        /// <param name="itemid"></param>
        /// <returns></returns>
        public Sp_itemContent GetItemContent(int itemid)
        {
            return Session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", new object[] { itemid }, true);
        }

        /// <summary>
        /// 通过Sp_item表的主键查Sp_item的对象
        /// </summary>
        /// <param name="itemId"></param>
        public Sp_item GetBySp_item(int itemId)
        {
          // Matching on renrafenUserName as well means an id owned by another user yields no row.
          return  Session.GetFristEntityByWhere<Sp_item>("id={0} and renrafenUserName={1}", new object[] { itemId, CurrentLoginUser.UserName }, true);
        }
        public void UpdateSp_itemById(Sp_item spitem)
        {
            // Writes the whole entity into the row with the same id owned by the login user; rows
            // of other users are left untouched.
            Session.UpdateByWhere<Sp_item>(spitem, "id={0} and renrafenUserName={1}", spitem.Id ,CurrentLoginUser.UserName);
        }
        public IList<Sp_item> GetSp_ItemList()
        {
            return Session.GetEntityListByWhere<Sp_item>("renrafenUserName={0}", CurrentLoginUser.UserName);
        }


        public void DeleteSpitemById(int id)
        {
            // Captured once so the transaction and both deletes run on the same session.
            var session = this.Session;
            try
            {
                session.BeginTransaction();
                // The item and its VideoDetails rows are removed together; if either delete fails,
                // the rollback keeps both.
                session.DeleteByWhere<Sp_item>("id={0}", id);
                session.DeleteByWhere<VideoDetails>("itemId={0}", id);
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                // The exception is logged and not rethrown, so the caller returns normally even
                // when the rollback undid the deletes.
                Log.WriteLog(ex);
            }
        }


        public void UpdateSpItemAndSpPictures(Sp_item item,IList<Sp_pictures> listpic)
        {
            var session = this.Session;
            try
            {
                session.BeginTransaction();
                //先判断对象是否存在，如果存在就更改
                Sp_item spitem = session.GetFristEntityByWhere<Sp_item>("id={0} and renrafenUserName={1}", item.Id, CurrentLoginUser.UserName);
                // When no row matches the id and login user, the item update is skipped but the
                // pictures below are still replaced.
                if (spitem != null)
                {
                    // Only sync detail, sync state and shop sort names are copied from the passed
                    // item; the other stored columns keep their database values.
                    spitem.Synchdetail = item.Synchdetail;
                    spitem.Synchstate = item.Synchstate;
                    spitem.Shopsortnames = item.Shopsortnames;
                    session.UpdateByWhere<Sp_item>(spitem, "id={0} and renrafenUserName={1}", spitem.Id, CurrentLoginUser.UserName);
                }
                // Pictures at picIndex 10 and above are replaced wholesale by listpic, while lower
                // rows stay; e.g. stored indexes 0, 6, 10, 11 with a list for 10 and 12 leave 0,
                // 6, 10, 12.
                session.DeleteByWhere<Sp_pictures>("itemId={0} and picindex >=10 ", item.Id);
                foreach (var entity in listpic)
                {
                    session.Insert<Sp_pictures>(entity);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                // A failure rolls back the item update, the delete and every insert together, then
                // is logged without rethrowing.
                Log.WriteLog(ex);
            }
        }
        /// <summary>
        /// 查找所有Sp_item的标题相似的对象
        /// </summary>
        /// <param name="searchName"></param>
        /// <returns></returns>
        public IList<Sp_item> GetSerachLikeNameSpitem(string searchName)
        {
            var session = this.Session;
            // Null or empty search text returns every Sp_item row, with no user filter.
            if(string.IsNullOrEmpty(searchName))
                   return session.GetEntityListByWhere<Sp_item>(null, null);
            return session.GetEntityListByWhere<Sp_item>("name like {0}", "%" + EscapeLikeValue(searchName) + "%");

        }

        private static string EscapeLikeValue(string value)
        {
            // Wraps SQL Server LIKE wildcards in brackets so they match literally, e.g. "50%_off"
            // becomes "50[%][_]off". The [ replacement must run first; run later, it would
            // re-escape the brackets just added for % and _.
            return value.Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]");
        }

        #region 关于视频相关的操作
        /// <summary>
        /// 通过视频通用码得到视频对象
        /// </summary>
        /// <param name="onlinekey"></param>
        /// <returns></returns>
        public VideoDetails GetVideoDetailsByOnlinkey(string onlinekey)
        {
            var session = this.Session;
            return session.GetFristEntityByWhere<VideoDetails>("onlinekey={0}", onlinekey);
        }
        /// <summary>
        /// 查找所有转换记录
        /// </summary>
        /// <returns></returns>
        public IList<VideoDetails> GetVideoDetailsList()
        {
            var session = this.Session;
            return session.GetEntityListByWhere<VideoDetails>(null, null);
        }
        /// <summary>
        /// 插入转视频详细对象
        /// </summary>
        /// <param name="videoDetails"></param>
        public void InserVideoDetails(VideoDetails videoDetails)
        {
            var session = this.Session;
            session.Insert<VideoDetails>(videoDetails);
        }
        /// <summary>
        /// 根据onlinekey删除视频详情
        /// </summary>
        /// <param name="onlinekey"></param>
        public void DeleteVideoDetails(string onlinekey)
        {
            var session = this.Session;
            session.DeleteByWhere<VideoDetails>("onlinekey={0}", onlinekey);
        }

        /// <summary>
        /// 根据商品Id删除视频详情
        /// </summary>
        public void DeleteVideoDetails(int itemId)
        {
            var session = this.Session;
            session.DeleteByWhere<VideoDetails>("itemId={0}",itemId );
        }
        /// <summary>
        /// 删除所有视频记录
        /// </summary>
        public void DeleteAllVideoDetails()
        {
            var session = this.Session;
            session.DeleteByWhere<VideoDetails>(null, null);
        }
        /// <summary>
        ///  查找所有VideoDetails的标题相似的对象
        /// </summary>
        /// <param name="searchName"></param>
        /// <returns></returns>
        public IList<VideoDetails> GetVideoDetails(string searchName)
        {
            var session = this.Session;
            if (string.IsNullOrEmpty(searchName))
                return session.GetEntityListByWhere<VideoDetails>(null, null);
            // Same matching as the item search: empty text returns all rows, otherwise the escaped
            // text is matched anywhere in name.
            return session.GetEntityListByWhere<VideoDetails>("name like {0}", "%" + EscapeLikeValue(searchName) + "%");
        }
        #endregion

        /// <summary>
        /// 得到商品属性图片
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_pictures> GetSpPictrues(int itemId)
        {
            return Session.GetEntityListByWhere<Sp_pictures>("itemId={0}", new object[] { itemId }, true);
        }
        /// <summary>
        /// 获取销售属性中的图片
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_property> GetSpPropertyPic(int itemId)
        {
            // isSellPro = 1 limits the rows to the item's sell properties.
            return Session.GetEntityListByWhere<Sp_property>("itemId={0} and isSellPro = 1", new object[] { itemId }, true);
        }

        /// <summary>
        /// 把转码历史记录插入到历史记录表中
        /// </summary>
        /// <param name="list"></param>
        public void InsertHistoryDataByTransferList(IList<VideoDetails> list)
        {
            // Builds a comma-separated list from items with a positive ItemId; e.g. ItemIds 5, 0,
            // 7 give "5,7" after the trailing comma is trimmed. Duplicate ids stay in the list,
            // which IN tolerates.
            var itemIdStrs = string.Empty;
            foreach (var video in list)
            {
                if (video.ItemId > 0)
                {
                    itemIdStrs += video.ItemId + ",";
                }
            }
            itemIdStrs = itemIdStrs.TrimEnd(',');
            if (string.IsNullOrEmpty(itemIdStrs)) { return; }
            IList<Sp_item> spItemList = new List<Sp_item>();
            var session = Session;
            // The id list is spliced into the condition text while the user name goes in as
            // parameter {0}; only the login user's rows under sszgusername are kept.
            spItemList = session.GetEntityListByWhere<Sp_item>("id in ("+itemIdStrs+") and sszgusername={0}", CurrentLoginUser.UserName);
            if (spItemList.Count <= 0) { return; }
            InsertHistoryDataBySpItemList(spItemList);
        }

        /// <summary>
        /// Copies url, code, name, online key and sysid of each item into a new Historydata row
        /// stamped with the current time and login user, then inserts them all in one InsertList
        /// call.
        /// </summary>
        private void InsertHistoryDataBySpItemList(IList<Sp_item> spItemList)
        {
            var historyList = new List<Historydata>();
            Historydata his = null;
            foreach (var spItem in spItemList)
            {
                his = new Historydata();
                his.Detailurl = spItem.Showurl;
                his.Itemcode = spItem.Code;
                his.Itemname = spItem.Name;
                his.Modifytime = DateTime.Now;
                his.Onlinekey = spItem.Onlinekey;
                his.Sszgusername = CurrentLoginUser.UserName;
                his.Sysid = spItem.Sysid;
                historyList.Add(his);
            }
            Session.InsertList<Historydata>(historyList);
        }
        /// <summary>
        /// 获取电商宝贝的主图
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_pictures> GetMainPicList(int itemId)
        {
            return Session.GetEntityListByWhere<Sp_pictures>("itemId={0} and picIndex<6", itemId);
        }
        /// <summary>
        /// 得到所有详情页图片.
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_pictures> GetSpPicturesByPicIndexList(int itemId)
        {
            IList<Sp_pictures> newIList = new List<Sp_pictures>();//详情图
            IList<Sp_pictures> allList = Session.GetEntityListByWhere<Sp_pictures>("itemId={0} order by picIndex", itemId);
            if (allList != null && allList.Count > 0)
            {
                foreach (var v in allList)
                {
                    if (v.Picindex >= 6) { newIList.Add(v); }
                }
                if (newIList.Count > 0) { return newIList; }
            }
            // With no detail pictures the whole ordered list comes back instead; e.g. indexes 0,
            // 1, 6, 7 return 6 and 7, while indexes 0 and 1 alone return both.
            return allList;
        }

        public ItemPicViewEntity GetItemContentWithPicsByIds(int itemId)
        {
            var itemPic = new ItemPicViewEntity();
            var item = new Sp_item();
            item = Session.GetFristEntityByWhere<Sp_item>("id={0} and sszgusername={1}", itemId, CurrentLoginUser.UserName);
            var content = new Sp_itemContent();
            content = Session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", itemId);
            IList<Sp_pictures> list = new List<Sp_pictures>();
            // Pictures above picIndex 9 form the second main set; when none exist, the main
            // pictures below 6 are used instead.
            list = Session.GetEntityListByWhere<Sp_pictures>("itemId={0} and picIndex>9", itemId);
            if (list.Count > 0)
            {
                foreach (var pic in list)
                {
                    // Renumbers indexes 10 to 15 to ShopMain1 to ShopMain6 on the loaded objects
                    // only; nothing is written back. Any other index, such as 16, keeps its value.
                    switch (pic.Picindex)
                    {
                        case 10:
                            pic.Picindex = (int)PicShowTypeEnum.ShopMain1;
                            break;
                        case 11:
                            pic.Picindex = (int)PicShowTypeEnum.ShopMain2;
                            break;
                        case 12:
                            pic.Picindex = (int)PicShowTypeEnum.ShopMain3;
                            break;
                        case 13:
                            pic.Picindex = (int)PicShowTypeEnum.ShopMain4;
                            break;
                        case 14:
                            pic.Picindex = (int)PicShowTypeEnum.ShopMain5;
                            break;
                        case 15:
                            pic.Picindex = (int)PicShowTypeEnum.ShopMain6;
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                list = Session.GetEntityListByWhere<Sp_pictures>("itemId={0} and picIndex<6", itemId);
            }
            // The view entity is filled only when the item, its content and at least one picture
            // were found; otherwise an empty ItemPicViewEntity is returned.
            if (item != null && content != null && list != null && list.Count > 0)
            {
                itemPic.ItemId = item.Id;
                itemPic.ItemName = item.Name;
                itemPic.ItemContent = content.Content;
                itemPic.spPictureList = (List<Sp_pictures>)list;
            }
            return itemPic;
        }
        /// <summary>
        /// 保存设备上传的图片
        /// </summary>
        /// <param name="spPic"></param>
        public void UpdateSppictures(Sp_pictures spPic)
        {
            try
            {
                // Looks for an existing picture at the same item and picIndex to choose between
                // update and insert.
                var spPicById = Session.GetEntityListByWhere<Sp_pictures>("itemId={0} and picIndex={1}",spPic.Itemid,spPic.Picindex);
                if (spPicById != null&&spPicById.Count>0)
                {
                    // An existing row is updated only when the passed picture has a positive Id
                    // and Itemid; otherwise nothing is written.
                    if (spPic != null && spPic.Id > 0 && spPic.Itemid > 0)
                    {
                        // The update matches on picIndex and itemId, so every row at that slot is
                        // overwritten, not only the one with spPic.Id.
                        Session.UpdateByWhere<Sp_pictures>(spPic, "picIndex={0} and itemId={1}", spPic.Picindex, spPic.Itemid);
                    }
                }
                else
                {
                    Session.Insert<Sp_pictures>(spPic);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }
        /// <summary>
        /// 保存设备上传的图片,IList<Sp_pictures>
        /// </summary>
        /// <param name="spPicList"></param>
        public void UpdateSppictures(List<Sp_pictures> spPicList)
        {
            var session = this.Session;
            try
            {
                session.BeginTransaction();
                // All pictures of the item are deleted by the first element's Itemid, so the list
                // must be non-empty and belong to one item; an empty list throws here and lands in
                // the rollback.
                session.DeleteByWhere<Sp_pictures>("itemId={0}", spPicList[0].Itemid);
                foreach(var v in spPicList){
                   // Each element is cloned before insert, and null clones are skipped.
                   Sp_pictures spPic = v.Clone();
                    if (spPic != null)
                    {
                        session.Insert<Sp_pictures>(spPic);
                    }
                } 
                session.Commit();
            }
            catch (Exception ex)
            {
                // A failure rolls back the delete and any inserts, leaving the old pictures; it is
                // logged, not rethrown.
                session.Rollback();
                Log.WriteLog(ex);
            }
        }

    }
}
