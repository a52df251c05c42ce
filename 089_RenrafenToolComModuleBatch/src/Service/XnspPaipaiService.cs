/*
 * Applies one value to a list of items through the DAO. It does nothing when there are no items or
 * the value is null or empty.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// 拍拍：批量修改虚拟商品（闲置闪拍）
    /// </summary>
    internal class XnspPaipaiService : CommonBaseService, IXnspPaipaiService
    {
        private IXnspPaipaiDao _xnspPaipaiDao;

        public XnspPaipaiService(IXnspPaipaiDao xnspPaipaiDao)
        {
            _xnspPaipaiDao = xnspPaipaiDao;
            RegisterDao(_xnspPaipaiDao);
        }

        /// <summary>
        /// Empty input returns quietly instead of throwing, so callers need no guard of their own.
        /// </summary>
        public void Save(IList<int> itemIds, string editValue)
        {
            if (itemIds == null || itemIds.Count <= 0 || string.IsNullOrEmpty(editValue))
            {
                return;
            }
            _xnspPaipaiDao.Save(itemIds, editValue);
        }
    }
}
