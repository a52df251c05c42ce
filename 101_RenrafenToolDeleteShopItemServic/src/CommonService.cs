/*
 * Keeps a list of registered DAOs and copies each ToolCode assignment to every DAO registered so
 * far. A DAO registered after a set does not receive the earlier value.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.DeleteShopItem.Service
{
    public class CommonService
    {
        private string _toolCode;
        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();

        protected void RegisterDao(ICommonDaoBase dao)
        {
            _daoList.Add(dao);
        }

        public string ToolCode
        {
            get { return _toolCode; }
            set
            {
                _toolCode = value;
                foreach (ICommonDaoBase dao in _daoList)
                {
                    dao.ToolCode = value;
                }
            }
        }

    }
}
