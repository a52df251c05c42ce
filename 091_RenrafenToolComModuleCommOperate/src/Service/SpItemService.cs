/*
 * Serves the temporary item data. Every public method except DeleteItemByTargetItemId forwards to
 * _spItemDao, and that one goes to _spTransferRecordDao instead. The constructor stores ten DAOs
 * in public fields and passes them to RegisterDao. ClearAll is the one method with logic of its
 * own: it wipes the item store through the DAO, then deletes this tool's pic and videoPic image
 * folders. It runs inline or through ExcuteUseProgessBar, depending on the calling thread.
 */
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Renrafen.Tool.ComModule.CommOperate.Service
{
    public class SpItemService:BaseService,ISpItemService
    {
        public ISpItemDao _spItemDao;
        public ISpCustomPropertyDao _spCustomPropertyDao;
        public ISpCustomPropertyValueDao _spCustomPropertyValueDao;
        public ISpItemContentDao _spItemContentDao;
        public ISpPicturesDao _spPicturesDao;
        public ISpPropertyDao _spPropertyDao;
        public ISpSellPropertyDao _spSellPropertyDao;
        public ISpShopSortDao _spShopSortDao;
        public ISpSysSortDao _spSysSortDao;
        public ISpTransferRecordDao _spTransferRecordDao;

        #region 构造函数

        /// <summary>
        /// Each argument is stored in the field of the same type before the registrations below.
        /// </summary>
        public SpItemService(ISpItemDao spItemDao, ISpCustomPropertyDao spCustomPropertyDao, ISpCustomPropertyValueDao spCustomPropertyValueDao, ISpItemContentDao spItemContentDao, ISpPicturesDao spPicturesDao, ISpPropertyDao spPropertyDao, ISpSellPropertyDao spSellPropertyDao, ISpShopSortDao spShopSortDao, ISpSysSortDao spSysSortDao, ISpTransferRecordDao spTransferRecordDao)
        {
            _spItemDao = spItemDao;
            _spCustomPropertyDao = spCustomPropertyDao;
            _spCustomPropertyValueDao = spCustomPropertyValueDao;
            _spItemContentDao = spItemContentDao;
            _spPicturesDao = spPicturesDao;
            _spPropertyDao = spPropertyDao;
            _spSellPropertyDao = spSellPropertyDao;
            _spShopSortDao = spShopSortDao;
            _spSysSortDao = spSysSortDao;
            _spTransferRecordDao = spTransferRecordDao;
            RegisterDao(_spItemDao);
            RegisterDao(_spCustomPropertyDao);
            RegisterDao(_spCustomPropertyValueDao);
            RegisterDao(_spItemContentDao);
            RegisterDao(_spPicturesDao);
            RegisterDao(_spPropertyDao);
            RegisterDao(_spSellPropertyDao);
            RegisterDao(_spSysSortDao);
            RegisterDao(_spSysSortDao);
            RegisterDao(_spTransferRecordDao);
        }

        #endregion

        #region ISpItemService 成员

        /// <summary>
        /// Returns the DAO's list as is, with no filtering here.
        /// </summary>
        public IList<Sp_item> GetList()
        {
            return _spItemDao.GetList();
        }

        /// <summary>
        /// 清除所有操作
        /// </summary>
        public void ClearAll()
        {
            // The path depends on the thread. Off the thread owning ToolServer.InvokeLabel, the
            // clearing runs inline and the caller waits for it; on that thread, it is handed to
            // ExcuteUseProgessBar.Excute with the caption and ClearAllFactDeleget.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                ClearAllFact();
            }
            else
            {
                ExcuteUseProgessBar.Excute("清除历史记录", ClearAllFactDeleget, null);
            }
        }

        /// <summary>
        /// 清除所有的操作
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private object ClearAllFactDeleget(params object[] parms)
        {
            // Adapts ClearAllFact to the params object[]-to-object callback form passed to Excute;
            // the arguments are ignored and null is returned.
            ClearAllFact();
            return null;
        }

        /// <summary>
        /// 清除所有操作
        /// </summary>
        private void ClearAllFact()
        {
            try
            {
                // Runs first, so if the DAO throws, the catch logs it and neither image folder is
                // deleted.
                _spItemDao.ClearAll();
                //清空在pic目录和videoPic目录下的图片
                string userName = ToolCode;
                // Folders are per tool: AppConfig.CurrentDomainDirectory/pic/ToolCode and
                // AppConfig.CurrentDomainDirectory/videoPic/ToolCode. Each is removed recursively,
                // with all files and subfolders, only when it exists.
                string directoty = Path.Combine(AppConfig.CurrentDomainDirectory, "pic", userName);
                if (Directory.Exists(directoty))
                {
                    Directory.Delete(directoty, true);
                }
                string videoDirectory = Path.Combine(AppConfig.CurrentDomainDirectory, "videoPic", userName);
                if (Directory.Exists(videoDirectory))
                {
                    Directory.Delete(videoDirectory, true);
                }
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so ClearAll returns normally even when part of
                // the cleanup did not happen. A failure on the pic folder also skips the videoPic
                // folder.
                Log.WriteLog(e);
            }
        }

        /// <summary>
        /// 获取宝贝列表根据平台id
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public IList<Sp_item> GetListBySysId(int sysId)
        {
            return _spItemDao.GetListBySysId(sysId);
        }

        /// <summary>
        /// 删除指定宝贝
        /// </summary>
        /// <param name="itemId"></param>
        public void DeleteItem(int itemId)
        {
            _spItemDao.DeleteItem(itemId);
        }

        /// <summary>
        /// 删除指定宝贝集合
        /// </summary>
        /// <param name="itemIds"></param>
        public void DeleteItemList(IList<int> itemIds)
        {
            _spItemDao.DeleteItems(itemIds);
        }

        /// <summary>
        /// The id list goes to the DAO unchanged; no empty or null check is made here.
        /// </summary>
        public void DeleteAliItems(IList<int> itemIds)
        {
            _spItemDao.DeleteAliItems(itemIds);
        }

        /// <summary>
        /// The id list goes to the DAO unchanged; no empty or null check is made here.
        /// </summary>
        public void DeleteElseItems(IList<int> itemIds)
        {
            _spItemDao.DeleteElseItems(itemIds);
        }

        /// <summary>
        /// The id list goes to the DAO unchanged; no empty or null check is made here.
        /// </summary>
        public void UpdateElseItems(IList<int> itemIds)
        {
            _spItemDao.UpdateElseItems(itemIds);
        }
        /// <summary>
        /// 查询转化记录集合
        /// </summary>
        /// <returns></returns>
        public IList<Sp_transferRecord> GettransferedList()
        {
            return _spItemDao.GettransferedList();
        }

        /// <summary>
        /// 根据OnlineKey清除记录
        /// </summary>
        /// <param name="onlineKey"></param>
        public void DeleteByOnlineKey(string onlineKey)
        {
            _spItemDao.DeleteByOnlineKey(onlineKey);
        }

        /// <summary>
        /// 根据sourceItemId 查询对应的源宝贝信息！
        /// </summary>
        /// <param name="sourceItemId"></param>
        /// <returns></returns>
        public Sp_item GetSpItemById(int sourceItemId)
        {
            return _spItemDao.GetSpItemById(sourceItemId);
        }

        /// <summary>
        /// 更新所有的宝贝设置del 为0
        /// </summary>
        public void UpdateAllSpItemDel0()
        {
            _spItemDao.UpdateAllSpItemDel0();
        }

        /// <summary>
        /// 查询文件宝贝没有del的集合
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemListNotDel()
        {
            return _spItemDao.GetSpItemListNotDel();
        }
        /// <summary>
        /// 自动过滤掉目标宝贝ID对应的转换记录
        /// </summary>
        /// <param name="targetItemIds"></param>
        public void AutomaticFilterDeleteItemList(IList<int> targetItemIds)
        {
            // An empty list returns before the DAO call; a null list throws NullReferenceException
            // on Count.
            if (targetItemIds.Count <= 0)
            {
                return;
            }
            _spItemDao.DeleteFilterTransferRecordAndItems(targetItemIds);
        }


        public int GetChengRenItemCount()
        {
            return _spItemDao.GetChengRenItemCount();
        }

        /// <summary>
        /// 删除所有TargetItemId对应的记录
        /// </summary>
        public void DeleteItemByTargetItemId()
        {
            // Goes to the transfer-record DAO, the same call
            // SpTransferRecordService.DeleteItemByTargetItemId makes, so both services perform the
            // same deletion.
            _spTransferRecordDao.DeleteItemByTargetItemId();
        }


        public void DeleteSpAlibabaItem()
        {
            _spItemDao.DeleteSpAlibabaItem();
        }

        public int GetSpItemCount()
        {
            return _spItemDao.GetSpItemCount();
        }

        public IList<Sp_itemContent> GetSpItemContentList()
        {
            // Forwards to the DAO method GetSpItemConList, whose name differs from this interface
            // method's.
            return _spItemDao.GetSpItemConList();
        }
        #endregion
    }
}
