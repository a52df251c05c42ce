/*
 * Base service that keeps a tool code and a list of registered DAOs, and pushes each assigned code
 * to every DAO registered so far.
 */
namespace Renrafen.Tool.ComModule.PicMove.Service
{
    using Renrafen.ToolBox.Common;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public class CommonBaseService
    {
        private string _toolCode;
        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();

        public CommonBaseService()
        {
        }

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
            // Assignment reaches only DAOs that are already registered; a DAO added later keeps
            // its own code until ToolCode is set again.
            set
            {
                this._toolCode = value;
                foreach (ICommonDaoBase base2 in this._daoList)
                {
                    base2.ToolCode = value;
                }
            }
        }
    }
}
