/*
 * Base for this module's services. A service hands each of its DAOs to RegisterDao, and setting
 * ToolCode then copies the code to every registered DAO.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.Service
{
    /// <summary>
    /// 转载详情层，Service基类：把ToolCode传给注册过的所有dao
    /// </summary>
    public class CommonBaseService
    {
        /// <summary>
        /// 注册service中所有的dao对象
        /// </summary>
        /// <param name="dao"></param>
        protected void RegisterDao(ICommonDaoBase dao)
        {
            _daoList.Add(dao);
        }

        /// <summary>
        /// 当前模块Code
        /// </summary>
        public string ToolCode
        {
            get { return _toolCode; }
            set
            {
                // The value is pushed only to DAOs already registered. RegisterDao does not copy
                // the current ToolCode, so a DAO added after the assignment keeps its own value
                // until ToolCode is set again.
                _toolCode = value;
                //设置dao对象的基础属性
                foreach (ICommonDaoBase dao in _daoList)
                {
                    dao.ToolCode = value;
                }
            }
        }
        private string _toolCode = null;
        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();
    }
}
