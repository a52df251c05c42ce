/*
 * Keeps a list of registered DAO objects and copies the tool code to each of them whenever
 * ToolCode is set, so a derived service and its data access share one code. Only DAOs registered
 * before the assignment receive the value, and a later RegisterDao call gets nothing until
 * ToolCode is set again.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.GatherSortBrand.Service
{
    /// <summary>
    /// 服务基类，所有服务类必须继承该类
    /// </summary>
    public class BaseService
    {
        //DAO类列表
        IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();

        string _toolCode;

        /// <summary>
        /// 注册DAO类
        /// </summary>
        /// <param name="dao">DAO实例</param>
        protected void RegisterDao(ICommonDaoBase dao)
        {
            _daoList.Add(dao);
        }

        /// <summary>
        /// 工具编码，设置属性后将自动设置注册的DAO类

        /// </summary>
        public string ToolCode
        {
            get { return _toolCode; }
            set
            {
                _toolCode = value;

                // Each assignment is pushed to every registered DAO, even when the value is
                // unchanged.
                foreach (ICommonDaoBase dao in _daoList)
                {
                    dao.ToolCode = value;
                }
            }
        }
    }
}
