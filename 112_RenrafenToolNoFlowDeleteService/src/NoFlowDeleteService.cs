/*
 * Manages the no-flow deletion tool's stored item list, item updates and saved download shop by
 * passing each call to INoFlowDeleteDao, and wipes its history on request. ClearAll picks how to
 * run the wipe. When it is already off the thread that owns InvokeLabel it runs directly;
 * otherwise a progress-bar runner runs it through ClearAllFactDeleget. ClearAllFact clears the DAO
 * data before removing the tool's picture and video-picture folders.
 */
using System;
using System.Collections.Generic;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.NoFlowDelete.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool.CommUtil;
using Renrafen.ToolBox.Tool.UIUtil;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.NoFlowDelete.Service
{
    public class NoFlowDeleteService : BaseService, Renrafen.Tool.NoFlowDelete.IService.INoFlowDeleteService
    {
        Renrafen.Tool.NoFlowDelete.IDao.INoFlowDeleteDao _dao;
        public NoFlowDeleteService(Renrafen.Tool.NoFlowDelete.IDao.INoFlowDeleteDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 添加商品列表
        /// </summary>
        /// <param name="itemList"></param>
        public void AddSpItemList(IList<Sp_itemList> itemList)
        {
            _dao.AddSpItemList(itemList);
        }
        /// <summary>
        /// 获取商品列表
        /// </summary>
        /// <returns></returns>
        public IList<Sp_itemList> GetSpItemList()
        {
            return _dao.GetSpItemList();
        }
        /// <summary>
        /// 清除商品列表
        /// </summary>
        public void DeleteSpItemList()
        {
            _dao.DeleteSpItemList();
        }

        /// <summary>
        /// 通过商品集合字符串（没有括号的）删除商品
        /// </summary>
        public void DeleteSpItenListByIds(string itemIds)
        {
            _dao.DeleteSpItenListByIds(itemIds);
        }
        /// <summary>
        /// state=0未处理，1已处理
        /// </summary>
        public void UpdateStateSpItemList(string itemIds, int state)
        {
            _dao.UpdateStateSpItemList(itemIds, state);
        }

        public void UpdateSpItem(Sp_item item)
        {
            _dao.UpdateSpItem(item);
        }

        public void ClearAll()
        {
            // InvokeRequired is true on a thread other than the one that created InvokeLabel. In
            // that case the wipe runs synchronously on the current thread and no progress bar is
            // shown.
            if (InvokeLabel.InvokeRequired)
            {
                ClearAllFact();
                return;
            }
            Renrafen.ToolBox.Common.ExcuteUseProgessBar.Excute("清除历史记录", ClearAllFactDeleget);
        }
        /// <summary>
        /// Adapts ClearAllFact to the delegate shape the progress-bar runner takes; its arguments
        /// are ignored and it always returns null.
        /// </summary>
        private object ClearAllFactDeleget(params object[] parms)
        {
            ClearAllFact();
            return null;
        }
        private void ClearAllFact()
        {
            try
            {

                // The database is cleared first. If this throws, the catch below logs the error
                // and both folders stay in place.
                _dao.ClearAll();
                string code = ToolCode;
                string picRootPath = System.IO.Path.Combine(AppConfig.CurrentDomainDirectory, "pic", code);
                // The existence check keeps a missing folder from throwing
                // DirectoryNotFoundException. With recursive set to true, the folder is removed
                // together with everything inside it.
                if (System.IO.Directory.Exists(picRootPath))
                {
                    System.IO.Directory.Delete(picRootPath, true);
                }
                string videoRootPath = System.IO.Path.Combine(AppConfig.CurrentDomainDirectory, "videoPic", code);
                if (System.IO.Directory.Exists(videoRootPath))
                {
                    System.IO.Directory.Delete(videoRootPath, true);
                }
            }
            catch (Exception err)
            {
                // Every failure is logged and swallowed, so callers of ClearAll get no sign that
                // clearing stopped partway.
                Log.WriteLog(err);
            }
        }


        /// <summary>
        /// 获取下载的商店
        /// </summary>
        /// <returns></returns>
        public Sp_downloadShop GetDownloadShop()
        {
            return _dao.GetDownloadShop();
        }
        /// <summary>
        /// 保存下载的商店
        /// </summary>
        public void SaveDownloadShop(Sp_downloadShop downShop)
        {
            _dao.SaveDownloadShop(downShop);
        }
        public void DeleteDownloadShop()
        {
            _dao.DeleteDownloadShop();
        }
    }
}
