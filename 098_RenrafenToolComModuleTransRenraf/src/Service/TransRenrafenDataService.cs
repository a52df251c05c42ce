/*
 * Runs the import by giving ITransRenrafenDataDao the target database file path, then the toolbox
 * shop id. The DAO does all the work, and its result string is returned unchanged.
 */
using Renrafen.Tool.ComModule.TransRenrafenData.IDao;
using Renrafen.Tool.ComModule.TransRenrafenData.IService;

namespace Renrafen.Tool.ComModule.TransRenrafenData.Service
{
    /// <summary>
    /// 把工具箱中数据转移过的商品导入甩手掌柜(生意管家)的数据库
    /// </summary>
    class TransRenrafenDataService : CommonBaseService, ITransRenrafenDataService
    {
        private ITransRenrafenDataDao _transRenrafenDataDao;

        public TransRenrafenDataService(ITransRenrafenDataDao transRenrafenDataDao)
        {
            _transRenrafenDataDao = transRenrafenDataDao;
            RegisterDao(_transRenrafenDataDao);
        }

        /// <summary>
        /// 开始导入；返回空字符串为成功，否则为失败原因
        /// </summary>
        /// <param name="dbPathStr">甩手掌柜数据库文件</param>
        /// <param name="shopId">工具箱网店ID</param>
        public string StartImportRenrafen(string dbPathStr, int shopId)
        {
            // The DAO receives the path only through this property. It must be set before
            // StartImportRenrafen, whose call carries just the shop id.
            _transRenrafenDataDao.RenrafenDbPathStr = dbPathStr;
            return _transRenrafenDataDao.StartImportRenrafen(shopId);
        }
    }
}
