/*
 * Returns an item's pictures from the inherited Session, and never returns null.
 */
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    class SpPicturesDao : CommonBaseDao, ISpPicturesDao
    {
        /// <summary>
        /// 获取图片列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_pictures> GetList(int itemId)
        {
            IList<Sp_pictures> resultList = null;

            // Sorted by picIndex and then id, so pictures that share a picIndex keep a stable
            // order.
            resultList = Session.GetEntityListByWhere<Sp_pictures>("itemId={0} order by picIndex asc,id asc", itemId);

            // A null query result becomes an empty list.
            if (resultList == null)
            {
                resultList = new List<Sp_pictures>();
            }

            return resultList;
        }

    }
}
