/*
 * Supplies picture export with the current user's items, in id order, and for each item only the
 * pictures that have a local file, in type and index order.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPicture.DbEntity;
using Renrafen.Tool.SnatchPicture.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.Dao
{
    /// <summary>
    /// 导出商品图片：当前用户抓到的商品和它们已下载的图片
    /// </summary>
    public class ExportPictureDao : BaseDao, IExportPictureDao, IDaoBase
    {
        public IList<Sp_item> GetSpitemList()
        {
            return this.Session.GetEntityListByWhere<Sp_item>("renrafenUserName={0} order by id", CurrentLoginUser.UserName);
        }

        public IList<Sp_newpictures> GetSpnewpictureList(int itemId)
        {
            return this.Session.GetEntityListByWhere<Sp_newpictures>("itemId={0} and localpath is not null and localpath<>'' order by picType,picIndex", itemId);
        }
    }
}
