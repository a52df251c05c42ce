/*
 * Runs an import by handing the database path to the injected data access object, loading the shop
 * by id, and then asking that object to look the shop up in the database file.
 */
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.Service
{
    public class ImportRenrafenService : BaseService, IImportRenrafenService
    {
        private IImportRenrafenDao _importRenrafenDao;

        public ImportRenrafenService(IImportRenrafenDao importRenrafenDao)
        {
            this._importRenrafenDao = importRenrafenDao;
            RegisterDao(_importRenrafenDao);
        }

        public string StartImportRenrafen(string dbPathStr, int shopId)
        {
            string error = string.Empty;
            // This has to come before the lookup call, because the data access object builds its
            // connection from this path.
            this._importRenrafenDao.RenrafenDbPathStr = dbPathStr;

            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);

            this._importRenrafenDao.GetRenrafenShopByToolboxShop(shop);

            return error;
        }
    }
}
