/*
 * Holds the DAOs a derived service registers and pushes each new ToolCode value onto every one of
 * them.
 */
using System.Collections.Generic;
using RenrafenDataUtil;
using RenrafenCommonUtil;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.Service
{
    public class CommonBaseService
    {
        protected void RegisterDao(ICommonDaoBase dao)
        {
            _daoList.Add(dao);
        }

        private string _toolCode;
        public string ToolCode
        {
            get
            {
                return _toolCode;
            }
            // A DAO registered after this setter runs keeps its old code until the next set, so
            // register DAOs first.
            set
            {
                this._toolCode = value;
                foreach (ICommonDaoBase dao in _daoList)
                {
                    dao.ToolCode = value;
                }

            }
        }


        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();
    }
}
