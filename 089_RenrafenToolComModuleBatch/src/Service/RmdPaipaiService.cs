using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// 拍拍：批量修改橱窗推荐
    /// </summary>
    internal class RmdPaipaiService : CommonBaseService, IRmdPaipaiService
    {
        private IRmdPaipaiDao _rmdPaipaiDao;

        public RmdPaipaiService(IRmdPaipaiDao rmdPaipaiDao)
        {
            _rmdPaipaiDao = rmdPaipaiDao;
            RegisterDao(_rmdPaipaiDao);
        }

        public void Save(IList<int> itemIds, string editValue)
        {
            if (itemIds == null || itemIds.Count <= 0 || string.IsNullOrEmpty(editValue))
            {
                return;
            }
            // As for Taobao: menu value "2" is 推荐, stored as "true"; any other value as "false".
            editValue = editValue.Equals("2") ? "true" : "false";
            _rmdPaipaiDao.Save(itemIds, editValue);
        }
    }
}
