/*
 * Passes keyword-library reads and keyword selection changes on to ToolServer.RenrafenData, and
 * builds, from the local database, the text of each item that the filter matches keywords against.
 * Every method that takes a sysId returns at once when it is not positive, except the unpaged
 * GetUserKeyWordList. The paged queries catch, log and swallow exceptions, so callers get null or
 * partial results, while the write methods let exceptions reach the caller. GetUserKeyWordList
 * treats the number returned through totalPage as a record count and turns it into a page count.
 * GetItemNameAndSpProperty reads Sp_item, Sp_property and, for ToolCode "SHOPCOPY", Sp_itemList
 * through the inherited Session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Tool;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.ItemFilter.IDao;

namespace Renrafen.Tool.ComModule.ItemFilter.Dao
{
    /// <summary>
    /// 设置关键词过滤商品接口
    /// </summary>
    class SetKeyWordFilterItemDao : CommonBaseDao, ISetKeyWordFilterItemDao
    {
        /// <summary>
        /// 通过用户ID，查询词库
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <param name="keyName"></param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页显示数</param>
        /// <param name="totalPage">总页数</param>
        /// <returns></returns>
        public IList<Gather_keyWord> GetGatherKeyWordByKeyName(int sysId, string keyName, int pageIndex, int pageSize, out int totalPage)
        {
            // Stays null when sysId is not positive or the data call throws, so callers must
            // handle a null list.
            IList<Gather_keyWord> userKeyWordList = null;
            totalPage = 0;
            // A non-positive sysId returns null with totalPage left at 0.
            if (sysId <= 0) { return userKeyWordList; }
            try
            {
                userKeyWordList = ToolServer.RenrafenData.GetGatherKeyWordList(sysId, keyName, pageIndex, pageSize, out totalPage);
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown; the caller receives a null list.
                Log.WriteLog("查询捷采词库出现异常！" + ex);
            }
            return userKeyWordList;
        }



        /// <summary>
        /// 保存关键词到数据库并上传
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="keyWord"></param>
        public void SaveGaAndUploadKeyWord(int sysId, string keyWord)
        {
            // A non-positive sysId is ignored silently; keyWord is passed on unchecked, and
            // exceptions from SaveAndUploadKeyWord reach the caller.
            if (sysId <= 0) { return; }
            ToolServer.RenrafenData.SaveAndUploadKeyWord(sysId, keyWord);
        }

        /// <summary>
        /// 更新用户关键词的被选中状态
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <param name="userKeyWordList">用户已选中的关键词</param>
        public void UpdateUserKeyWordState(int sysId, IList<string> userKeyWordList)
        {
            // Count is read before anything else, so a null list throws NullReferenceException,
            // and an empty list makes no data call.
            if (sysId <= 0 || userKeyWordList.Count <= 0) { return; }
            ToolServer.RenrafenData.SetUserKeyWordSelected(sysId, userKeyWordList);
        }

        /// <summary>
        /// 更新用户关键词被取消选中
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <param name="userKeyWordList">选中的关键词</param>
        /// <param name="cancelKeyWordList">取消选择的关键词</param>
        public void UpdateUserKeyWordState(int sysId, IList<string> userKeyWordList, IList<string> cancelKeyWordList)
        {
            // Unlike the one-list overload, this checks only sysId and passes both lists on even
            // when they are empty.
            if (sysId <= 0) { return; }
            ToolServer.RenrafenData.SetUserKeyWordSelected(sysId, userKeyWordList, cancelKeyWordList);
        }



        /// <summary>
        /// 删除用户选中状态的关键词
        /// </summary>
        /// <param name="keyWords"></param>
        public void DeleteUserKeywords(IList<string> keyWords)
        {
            // No sysId is involved, so keywords are deleted by their text alone; a null list
            // throws on Count.
            if (keyWords.Count <= 0) { return; }
            ToolServer.RenrafenData.DeleteUserKeyWord(keyWords);
        }

        /// <summary>
        /// 查询用户词库
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="keyWord"></param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页显示数</param>
        /// <param name="totalPage">总页数</param>
        /// <returns></returns>
        public IList<User_keyWord> GetUserKeyWordList(int sysId, string keyWord, int pageIndex, int pageSize, out int totalPage)
        {
            // totalPage is set first because an out parameter must be assigned on every path,
            // including the early return.
            totalPage = 0;
            IList<User_keyWord> userKeyWordList = null;
            int totalPageNum = 0;
            if (sysId <= 0) { return userKeyWordList; }
            try
            {
                // The value written to totalPage here is handled below as a number of records, not
                // pages.
                userKeyWordList = ToolServer.RenrafenData.GetUserKeyWordList(sysId, keyWord, pageIndex, pageSize, out totalPage);


                // Fewer records than one page gives one page, e.g. 15 records with pageSize 20; 0
                // records also gives 1 page. A pageSize of 0 instead reaches the modulo below and
                // throws DivideByZeroException, which the catch logs.
                if (pageSize > totalPage)
                {

                    totalPage = 1;
                }
                else
                {
                    // Ceiling division: 45 records with pageSize 20 gives 45 % 20 = 5, so 45 / 20
                    // + 1 = 3 pages.
                    if (totalPage % pageSize > 0)
                    {
                        totalPageNum = (totalPage / pageSize) + 1;
                    }
                    else if (totalPage % pageSize == 0)
                    {
                        // An exact multiple needs no extra page: 40 records with pageSize 20 gives
                        // 2.
                        totalPageNum = totalPage / pageSize;
                    }
                    totalPage = totalPageNum;
                }

            }
            catch (Exception ex)
            {
                // The list already fetched is still returned, while totalPage may still hold the
                // raw record count.
                Log.WriteLog("获取用户处理平台过滤关键词异常！" + ex);
            }
            return userKeyWordList;
        }




        /// <summary>
        /// 获取本地数据库的商品标题和属性
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public Dictionary<int, string> GetItemNameAndSpProperty(IList<int> itemIdList)
        {
            Dictionary<int, string> itemNameAndProDic = null;

            // One session is taken and reused for every query in the loop.
            Session session = Session;
            try
            {
                itemNameAndProDic = new Dictionary<int, string>();
                // A null itemIdList throws here and the catch below returns the empty dictionary
                // created just above.
                if (itemIdList.Count <= 0) { return itemNameAndProDic; }
                foreach (int itemId in itemIdList)
                {
                    string itemNamePro = string.Empty;
                    Sp_item itemEntity = session.GetFristEntityByWhere<Sp_item>("id={0}", itemId);
                    if (itemEntity != null && !string.IsNullOrEmpty(itemEntity.Name))
                    {
                        // Parts are joined with no separator, so an item name "Shirt" and a
                        // property "Red" give "ShirtRed".
                        itemNamePro += itemEntity.Name;
                    }
                    IList<Sp_property> sp_ProList = session.GetEntityListByWhere<Sp_property>("itemId={0}", itemId);
                    if (sp_ProList != null && sp_ProList.Count > 0)
                    {
                        foreach (Sp_property sp_Pro in sp_ProList)
                        {
                            // Only properties with Issellpro equal to 0 and a non-empty name are
                            // appended.
                            if (sp_Pro.Issellpro == 0 && !string.IsNullOrEmpty(sp_Pro.Name))
                            {
                                itemNamePro += sp_Pro.Name;
                            }
                        }

                    }
                    // ToolCode is the inherited value; only for "SHOPCOPY" is the Sp_itemList name
                    // with the same id appended.
                    if (ToolCode == "SHOPCOPY")
                    {
                        Sp_itemList itemList = session.GetFristEntityByWhere<Sp_itemList>("id={0}", itemId);
                        if (itemList != null && !string.IsNullOrEmpty(itemList.Name))
                        {
                            itemNamePro += itemList.Name;
                        }
                    }
                    // The indexer overwrites, so duplicate ids do not throw, and an id with no
                    // data maps to an empty string.
                    itemNameAndProDic[itemId] = itemNamePro;
                }
            }
            catch (Exception ex)
            {
                // On an exception the dictionary keeps the items processed so far and is returned
                // as is.
                Log.WriteLog("过滤时，处理商品信息组合出错！" + ex);
            }
            return itemNameAndProDic;
        }





        /// <summary>
        /// 查询用户屏蔽词
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public IList<User_keyWord> GetUserKeyWordList(int sysId)
        {
            // Unlike the paged overload, this has no sysId check and no try/catch, so errors reach
            // the caller.
            return ToolServer.RenrafenData.GetUserKeyWordList(sysId);
        }
    }
}
