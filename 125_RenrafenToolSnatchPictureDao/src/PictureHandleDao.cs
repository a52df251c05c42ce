/*
 * Backs the picture-handling screen. Item lists and searches are limited to the current user,
 * picture lists keep only rows with a local file, and items, pictures and item properties can be
 * read, inserted, updated and deleted. Multi-step deletes run in one transaction that is rolled
 * back and rethrown on failure.
 */
using System.Collections.Generic;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPicture.DbEntity;
using Renrafen.Tool.SnatchPicture.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.Dao
{
    /// <summary>
    /// 图片处理：当前用户抓到的商品和它们的图片
    /// </summary>
    public class PictureHandleDao : BaseDao, IPictureHandleDao, IDaoBase
    {
        /// <summary>
        /// 当前用户抓到的商品
        /// </summary>
        public IList<Sp_item> GetSpitemList()
        {
            return this.Session.GetEntityListByWhere<Sp_item>("renrafenUserName={0} order by id", CurrentLoginUser.UserName);
        }

        /// <summary>
        /// 商品已下载到本地的图片，按类型和序号
        /// </summary>
        public IList<Sp_newpictures> GetSpnewpictureList(int itemId)
        {
            return this.Session.GetEntityListByWhere<Sp_newpictures>("itemId={0} and localpath is not null and localpath<>'' order by picType,picIndex", itemId);
        }

        public Sp_item GetSpitem(int itemId)
        {
            return this.Session.GetEntityByKey<Sp_item>(itemId);
        }

        /// <summary>
        /// 名称中含有查询文字的商品（文字为空时为全部商品）
        /// </summary>
        public IList<Sp_item> GetSearchList(string searchName)
        {
            if (string.IsNullOrEmpty(searchName))
            {
                return GetSpitemList();
            }
            // The text is wrapped in % and passed as a parameter, so it matches anywhere in the
            // name. For example, "shirt" becomes "%shirt%". Null or empty text returns all of the
            // user's items.
            return this.Session.GetEntityListByWhere<Sp_item>("renrafenUserName={0} and name like {1} order by id", CurrentLoginUser.UserName, "%" + searchName + "%");
        }

        /// <summary>
        /// 删除商品和它的图片
        /// </summary>
        public void DeleteItems(int itemId)
        {
            Session session = this.Session;
            try
            {
                // Pictures go first, then the item row; a failure in either step rolls back both.
                session.BeginTransaction();
                session.DeleteByWhere<Sp_newpictures>("itemId={0}", itemId);
                session.DeleteByKey<Sp_item>(itemId);
                session.Commit();
            }
            catch
            {
                session.Rollback();
                throw;
            }
        }

        /// <summary>
        /// 商品的属性，例如 "颜色:红色;尺码:L"
        /// </summary>
        public string GetItemAllPropertyName(int itemId)
        {
            IList<Sp_property> propertyList = this.Session.GetEntityListByWhere<Sp_property>("itemId={0} order by id", itemId);
            StringBuilder names = new StringBuilder();
            // A separator is added before every entry except the first. Two properties (Color,
            // Red) and (Size, L) give "Color:Red;Size:L"; no properties give an empty string.
            foreach (Sp_property property in propertyList)
            {
                if (names.Length > 0)
                {
                    names.Append(";");
                }
                names.Append(property.Name).Append(":").Append(property.Value);
            }
            return names.ToString();
        }

        /// <summary>
        /// 当前用户的待抓取商品重新设为未下载（下载状态0）
        /// </summary>
        public void UpdateWaitDownloadItem()
        {
            // Only Downloadstate is set here; Downloadfailmsg is not assigned, unlike
            // ConditionsSettingDao.UpdateWaitDownloadItem.
            Sp_waitDownloadItem waitItem = new Sp_waitDownloadItem();
            waitItem.Downloadstate = 0;
            this.Session.UpdateByWhere(waitItem, "renrafenUserName={0}", CurrentLoginUser.UserName);
        }

        public void UpdateSpitem(Sp_item Spitem)
        {
            this.Session.UpdateByKey(Spitem);
        }

        /// <summary>
        /// 当前用户的商品中这类已下载的图片
        /// </summary>
        public IList<Sp_newpictures> GetSpnewpictures(int picType)
        {
            // The subquery limits rows to the current user's items. Rows are ordered by item, then
            // by index, since the type is fixed.
            return this.Session.GetEntityListByWhere<Sp_newpictures>("picType={0} and localpath is not null and localpath<>'' and itemId in (select id from sp_item where renrafenUserName={1}) order by itemId,picIndex", picType, CurrentLoginUser.UserName);
        }

        public void InsertSpnewpictures(Sp_newpictures Spnewpictures)
        {
            this.Session.Insert(Spnewpictures);
        }

        /// <summary>
        /// 在一个事务中删除这些图片
        /// </summary>
        public void DeleteSpnewpictures(IList<Sp_newpictures> SpnewpicturesList)
        {
            if (SpnewpicturesList == null || SpnewpicturesList.Count <= 0)
            {
                // The early return keeps an empty list from producing an empty "id in ()" list.
                return;
            }
            // The pictures' id values are joined into one string with WrapCharType.None and
            // spliced into the in list of a single delete.
            string ids = Sp_newpictures.ConnectValuesWithChar(SpnewpicturesList, "id", WrapCharType.None, true);
            this.Session.DeleteByWhere<Sp_newpictures>("id in (" + ids + ")");
        }

        /// <summary>
        /// 商品这类已下载的图片，按序号
        /// </summary>
        public IList<Sp_newpictures> GetSpnewpictures(int itemId, int picType)
        {
            // Ordered by index only, because item and type are both fixed.
            return this.Session.GetEntityListByWhere<Sp_newpictures>("itemId={0} and picType={1} and localpath is not null and localpath<>'' order by picIndex", itemId, picType);
        }
    }
}
