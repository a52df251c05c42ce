/*
 * Base for services that register their DAOs and pass one tool code down to all of them.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Autofac ;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
namespace Renrafen.Tool.ComModule.TransRenrafenData.Service
{
    class CommonBaseService
    {
         protected void RegisterDao(ICommonDaoBase dao)
        {
            _daoList.Add(dao);
        }

        private string _toolCode;
        public string ToolCode
        {
            get { return _toolCode; }
            set 
            { 
                // Only DAOs registered before this set receive the value; later registrations keep
                // whatever ToolCode they had.
                _toolCode = value;
                foreach (ICommonDaoBase dao in _daoList)
                {
                    dao.ToolCode = value;
                }
            }
        }

        IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();
    }
}
