/*
 * Query and delete operations for the upload result view. Each one is forwarded to
 * IMogujieTransDetailResultDao with its arguments unchanged.
 */
using System.Collections.Generic;
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.Service
{
    /// <summary>
    /// 功能：上传蘑菇街查询处理结果
    /// </summary>
    public class MogujieTransDetailResultService : IMogujieTransDetailResultService
    {
        private IMogujieTransDetailResultDao _mogujieTransDetailResultDao;
        public MogujieTransDetailResultService(IMogujieTransDetailResultDao mogujieTransDetailResultDao)
        {
            _mogujieTransDetailResultDao = mogujieTransDetailResultDao;
        }

        public IList<Sp_item> GetSpItemList()
        {
            return _mogujieTransDetailResultDao.GetSpItemList();
        }

        public void OnDeleteItem(int id)
        {
            _mogujieTransDetailResultDao.OnDeleteItem(id);
        }

        /// <summary>
        /// This overload also passes an integrity value to the DAO; the next one passes only the
        /// search name.
        /// </summary>
        public IList<Sp_item> GetSpitem(string searchName, int integrity)
        {
          return  _mogujieTransDetailResultDao.GetSpitem(searchName, integrity);
        }

        public IList<Sp_item> GetSpitem(string searchName)
        {
            return _mogujieTransDetailResultDao.GetSpitem(searchName);
        }
    }
}
