/*
 * Serves the result side of the no-flow deletion tool by forwarding each call to INoFlowResultDao.
 * It reads item lists filtered by a status value, updates states and items, and deletes entries.
 * ClearAll follows the same path as in NoFlowDeleteService. It runs inline when already off the
 * thread that owns InvokeLabel and otherwise under a progress bar. In both cases DAO data is
 * cleared before the pic and videoPic folders for ToolCode are removed.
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
    public class NoFlowResultService : BaseService, Renrafen.Tool.NoFlowDelete.IService.INoFlowResultService
    {
        Renrafen.Tool.NoFlowDelete.IDao.INoFlowResultDao _dao;
        public NoFlowResultService(Renrafen.Tool.NoFlowDelete.IDao.INoFlowResultDao dao)
        {
            _dao = dao;
        }
        /// <summary>
        /// The status value goes to the DAO unchanged; no range is checked here.
        /// </summary>
        public IList<Sp_itemList> GetSpItemList(int status)
        {
            return _dao.GetSpItemList(status);
        }

        public void UpdateStateSpItemList(string itemIds, int state)
        {
            _dao.UpdateStateSpItemList(itemIds, state);
        }

        public void UpdateSpItem(Sp_item item)
        {
            _dao.UpdateSpItem(item);
        }

        public void DeleteSpItenListByIds(string itemIds)
        {
            _dao.DeleteSpItenListByIds(itemIds);
        }

        public void DeleteSpItemList()
        {
            _dao.DeleteSpItemList();
        }

        public void ClearAll()
        {
            // When InvokeRequired is true, the wipe runs synchronously on the caller's thread and
            // no progress bar is shown.
            if (InvokeLabel.InvokeRequired)
            {
                ClearAllFact();
                return;
            }
            Renrafen.ToolBox.Common.ExcuteUseProgessBar.Excute("清除历史记录", ClearAllFactDeleget);
        }
        private object ClearAllFactDeleget(params object[] parms)
        {
            ClearAllFact();
            return null;
        }
        private void ClearAllFact()
        {
            try
            {
                // A DAO failure skips both folder deletions. The catch only logs it, so the caller
                // sees no exception.
                _dao.ClearAll();
                string code = ToolCode;
                string picRootPath = System.IO.Path.Combine(AppConfig.CurrentDomainDirectory, "pic", code);
                if (System.IO.Directory.Exists(picRootPath))
                {
                    // Recursive delete removes the whole per-tool folder, pic/<ToolCode>
                    // under the app directory, not only its files.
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
                Log.WriteLog(err);
            }
        }
    }
}
