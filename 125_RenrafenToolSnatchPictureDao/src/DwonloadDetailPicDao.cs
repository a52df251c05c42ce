/*
 * Saves what a download produced. A grabbed item is inserted under the current user, its picture
 * rows are bulk-inserted, and the matching wait-to-download row gets a state of 1 or 2. The item's
 * returned Id is the value that picture rows use as itemId in the other picture DAOs' queries.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPicture.DbEntity;
using Renrafen.Tool.SnatchPicture.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.Dao
{
    /// <summary>
    /// 保存下载到的商品详情：商品、商品的图片地址和待抓取商品的下载结果
    /// </summary>
    public class DwonloadDetailPicDao : BaseDao, IDwonloadDetailPicDao, IDaoBase
    {
        /// <summary>
        /// 保存商品，返回它的编号。商品记在当前用户名下（renrafenUserName，清空数据时按它删除）
        /// </summary>
        public int InsertSpItem(Sp_item spItem)
        {
            // The user name goes in through EntityCustom because the per-user filters elsewhere
            // all depend on renrafenUserName.
            spItem.EntityCustom.SetValue("renrafenUserName", CurrentLoginUser.UserName);
            return this.Session.Insert(spItem).Id;
        }

        /// <summary>
        /// 在一个事务中保存商品的图片地址
        /// </summary>
        public void InsertSpNewpictruesList(IList<Sp_newpictures> spNewpictruesList)
        {
            // A null or empty list returns without touching the database.
            if (spNewpictruesList == null || spNewpictruesList.Count <= 0)
            {
                return;
            }
            this.Session.InsertList(spNewpictruesList);
        }

        /// <summary>
        /// 记下待抓取商品的下载结果：成功为1，失败为2
        /// </summary>
        public void UpdateSpWaitItem(bool isSuccess, string onlineKey)
        {
            // Without an onlineKey there is nothing to match, so nothing is written.
            if (string.IsNullOrEmpty(onlineKey))
            {
                return;
            }
            Sp_waitDownloadItem waitItem = new Sp_waitDownloadItem();
            // State codes used across these DAOs: 0 means not yet downloaded (set by the reset
            // methods), 1 means succeeded, 2 means failed.
            waitItem.Downloadstate = isSuccess ? 1 : 2;
            waitItem.Modifytime = DateTime.Now;
            this.Session.UpdateByWhere(waitItem, "renrafenUserName={0} and onlineKey={1}", CurrentLoginUser.UserName, onlineKey);
        }
    }
}
