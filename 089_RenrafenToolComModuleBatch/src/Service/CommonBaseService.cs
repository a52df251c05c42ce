/*
 * Holds the DAOs a service registers and pushes one ToolCode to all of them: setting ToolCode
 * stores it and copies it to each registered DAO.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.Dao;
using System.Collections;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    public class CommonBaseService
    {
        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();

        protected void RegisterDao(ICommonDaoBase dao)
        {
            _daoList.Add(dao);
        }

        private string _toolCode;
        public string ToolCode
        {
            get { return _toolCode; }
            // DAOs registered after this set don't get the value; for a DAO derived from
            // CommonBaseDao, Session throws until a non-empty ToolCode arrives.
            set
            {
                _toolCode = value;
                foreach (var item in _daoList)
                {
                    item.ToolCode = value;
                }
            }
        }
    }
}
