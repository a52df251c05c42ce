/*
 * Holds a tool code and pushes each new value to every DAO registered through RegisterDao; a DAO
 * registered after the last set does not get the code until ToolCode is set again.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransSort.Service
{
    internal class CommonBaseService
    {
        string _toolCode;
        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();

        protected void RegisterDao(ICommonDaoBase dao)
        {
            this._daoList.Add(dao);
        }

        public string ToolCode
        {
            get
            {
                return this._toolCode;
            }
            set
            {
                this._toolCode = value;
                foreach (ICommonDaoBase dao in this._daoList)
                {
                    dao.ToolCode = value;
                }
            }
        }
    }
}
