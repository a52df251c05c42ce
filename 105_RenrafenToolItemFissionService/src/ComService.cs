/*
 * Keeps one tool code in step across every data-access object a derived service registers: setting
 * ToolCode stores it and copies it onto each registered DAO.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ItemFission.Service
{
    public class ComService
    {
        #region 基础设施

        private string _toolCode;

        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();

        /// <summary>
        /// A DAO registered after ToolCode was set keeps its own code until ToolCode is assigned
        /// again, so register DAOs first.
        /// </summary>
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
                foreach (var dao in _daoList)
                {
                    dao.ToolCode = value;
                }
            }
        }

        #endregion

    }
}
