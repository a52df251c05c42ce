/*
 * Exposes the item-list and item-content storage for picture-space deletion by handing every call
 * straight to the injected IDeletePictureSpaceDao. It adds no checks, caching or state of its own,
 * so results, empty lists and errors are whatever the DAO produces.
 */
using System.Collections.Generic;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.NoFlowDelete.DbEntity;
using Renrafen.Tool.NoFlowDelete.IDao;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.NoFlowDelete.Service
{
    public class DeletePictureSpaceService : BaseService, Renrafen.Tool.NoFlowDelete.IService.IDeletePictureSpaceService
    {
        IDeletePictureSpaceDao _deletePictureSpaceDao;
        /// <summary>
        /// The DAO is supplied once here and is the only field. A null argument is stored as is and
        /// fails only on the first call.
        /// </summary>
        public DeletePictureSpaceService(IDeletePictureSpaceDao deletePictureSpaceDao)
        {
            _deletePictureSpaceDao = deletePictureSpaceDao;
        }

        /// <summary>
        /// 添加商品列表
        /// </summary>
        /// <param name="itemList">商品列表集合</param>
        public void AddSpItemList(IList<Sp_itemList> itemList)
        {
            _deletePictureSpaceDao.AddSpItemList(itemList);
        }

        /// <summary>
        /// 获取商品列表
        /// </summary>
        /// <returns></returns>
        public IList<Sp_itemList> GetSpItemList()
        {
            return _deletePictureSpaceDao.GetSpItemList();
        }

        /// <summary>
        /// 清除商品列表所有数据
        /// </summary>
        public void DeleteSpItemList()
        {
            _deletePictureSpaceDao.DeleteSpItemList();
        }

        /// <summary>
        /// 获取所有商品内容
        /// </summary>
        /// <returns></returns>
        public IList<Sp_itemContent> GetAllSpItemContentLst()
        {
            // Reads through the DAO method GetSpItemContentLst, so the All in the service name
            // adds no filtering of its own.
            return _deletePictureSpaceDao.GetSpItemContentLst();
        }

        /// <summary>
        /// 清除所有商品内容
        /// </summary>
        public void DeleteAllSpItemContent()
        {
            _deletePictureSpaceDao.DeleteAllSpItemContent();
        }
    }
}
