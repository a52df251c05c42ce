/*
 * Runs a two-stage import into one database file: first the shared Renrafen import of shops and
 * items, then the Alibaba rows keyed by the item IDs that import produced.
 */
using Renrafen.Tool.ComModule.TransLorraroData.IDao;
using Renrafen.Tool.ComModule.TransLorraroData.IService;
using Renrafen.Tool.ComModule.TransRenrafenData.IDao;

namespace Renrafen.Tool.ComModule.TransLorraroData.Service
{
    /// <summary>
    /// 把工具箱中数据转移过的商品导入易掌柜的数据库：网店、商品及其图片、描述、属性与导入人人发相同
    /// (098 的 ITransRenrafenDataDao)，阿里巴巴商品另写易掌柜的 sp_alibabaItem
    /// </summary>
    class TransLorraroDataService : ITransLorraroDataService
    {
        private ITransRenrafenDataDao _transRenrafenDataDao;
        private ITransLorraroDataDao _transLorraroDataDao;

        public TransLorraroDataService(ITransRenrafenDataDao transRenrafenDataDao, ITransLorraroDataDao transLorraroDataDao)
        {
            _transRenrafenDataDao = transRenrafenDataDao;
            _transLorraroDataDao = transLorraroDataDao;
        }

        private string _toolCode;
        public string ToolCode
        {
            get { return _toolCode; }
            // Setting ToolCode forwards it to both DAOs; it must be set before StartImportLorraro,
            // because the Lorraro DAO's session throws when ToolCode is empty.
            set
            {
                _toolCode = value;
                _transRenrafenDataDao.ToolCode = value;
                _transLorraroDataDao.ToolCode = value;
            }
        }

        /// <summary>
        /// 开始导入；返回空字符串为成功，否则为失败原因
        /// </summary>
        /// <param name="dbPath">易掌柜数据库文件</param>
        /// <param name="shopId">工具箱网店ID</param>
        /// <param name="isFenpi">页面的“分批导入”：数据库中没有与之对应的列，导入的内容与它无关</param>
        public string StartImportLorraro(string dbPath, int shopId, bool isFenpi)
        {
            _transRenrafenDataDao.RenrafenDbPathStr = dbPath;
            // A non-empty message from the first stage ends the import, so no Alibaba rows are
            // written after a failed item import.
            string msg = _transRenrafenDataDao.StartImportRenrafen(shopId);
            if (!string.IsNullOrEmpty(msg))
            {
                return msg;
            }
            _transLorraroDataDao.LorraroDbPathStr = dbPath;
            // ImportedItemIds is read only after the first stage succeeds, as the map from tool
            // item IDs to the new item IDs.
            return _transLorraroDataDao.ImportAlibabaItems(_transRenrafenDataDao.ImportedItemIds);
        }
    }
}
