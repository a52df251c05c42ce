/*
 * Serves picture downloading. It lists the current user's grabbed items and their picture rows,
 * then either records a local path or removes rows by picture URL. Ownership is enforced through a
 * subquery on sp_item.renrafenUserName, because picture rows are tied to a user only through their
 * itemId.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPicture.DbEntity;
using Renrafen.Tool.SnatchPicture.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.Dao
{
    /// <summary>
    /// 下载商品图片
    /// </summary>
    public class DownloadPicItemsDao : BaseDao, IDownloadPicItemsDao, IDaoBase
    {
        /// <summary>
        /// 当前用户的商品的编号（子查询）
        /// </summary>
        private const string UserItemIds = "select id from sp_item where renrafenUserName={0}";

        /// <summary>
        /// 商品的图片，按类型和序号
        /// </summary>
        public IList<Sp_newpictures> GetSpnewpicturesList(int itemId)
        {
            // itemId alone selects the rows here; no user filter is applied.
            return this.Session.GetEntityListByWhere<Sp_newpictures>("itemId={0} order by picType,picIndex", itemId);
        }

        /// <summary>
        /// 当前用户抓到的商品
        /// </summary>
        public IList<Sp_item> GetSpItemList()
        {
            return this.Session.GetEntityListByWhere<Sp_item>("renrafenUserName={0} order by id", CurrentLoginUser.UserName);
        }

        /// <summary>
        /// 当前用户的商品的所有图片
        /// </summary>
        public IList<Sp_newpictures> GetSpnewpicturesList()
        {
            // UserItemIds is spliced into the where clause, and its {0} is bound to the user name.
            // Rows come back grouped by item, then by type, then by index.
            return this.Session.GetEntityListByWhere<Sp_newpictures>("itemId in (" + UserItemIds + ") order by itemId,picType,picIndex", CurrentLoginUser.UserName);
        }

        /// <summary>
        /// 删除当前用户的商品中这个地址的图片
        /// </summary>
        public void DeleteSpNewpictrues(string url)
        {
            // The match is by URL across all of the user's items, so a picture address shared by
            // several items loses every matching row.
            this.Session.DeleteByWhere<Sp_newpictures>("url={0} and itemId in (select id from sp_item where renrafenUserName={1})", url, CurrentLoginUser.UserName);
        }

        /// <summary>
        /// 记下当前用户的商品中这个地址的图片的本地路径
        /// </summary>
        public void UpdateSpNewpictrues(Sp_newpictures newpictures)
        {
            // Only Localpath is put on the update entity, and every user row with the same Url
            // receives it. One downloaded file is therefore recorded for all items sharing that
            // address.
            Sp_newpictures update = new Sp_newpictures();
            update.Localpath = newpictures.Localpath;
            this.Session.UpdateByWhere(update, "url={0} and itemId in (select id from sp_item where renrafenUserName={1})", newpictures.Url, CurrentLoginUser.UserName);
        }
    }
}
