/*
 * Holds a tool code for a service and copies every assignment of it to each DAO that subclasses
 * have registered.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchJD.Service
{
    /// <summary>
    /// DAO基类
    /// </summary>
    public class BaseService
    {
        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();
        protected void RegisterDao(ICommonDaoBase dao)
        {
            _daoList.Add(dao);
        }

        private string _toolCode;

        public string ToolCode
        {
            set
            {
                _toolCode = value;
                // DAOs registered after this set keep whatever code they had; the getter returns
                // only the stored value.
                foreach (var dao in _daoList)
                {
                    dao.ToolCode = value;
                }
            }
            get
            {
                return _toolCode;
            }
        }
    }
}
