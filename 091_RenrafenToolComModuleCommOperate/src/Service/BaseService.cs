/*
 * Stores a tool code and copies it into every DAO registered through RegisterDao, so a derived
 * service assigns ToolCode once for all of its DAOs.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.Service
{
    /// <summary>
    /// 业务逻辑基础Service：保存工具编码并传给注册过的Dao
    /// </summary>
    public class BaseService
    {
        private string _toolCode;

        /// <summary>
        /// DAO列表
        /// </summary>
        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();

        #region DaoBase注册
        /// <summary>
        /// DaoBase注册
        /// </summary>
        protected void RegisterDao(ICommonDaoBase dao)
        {
            _daoList.Add(dao);
        }
        #endregion

        /// <summary>
        /// 工具编码；设置时传给所有注册过的Dao
        /// </summary>
        public string ToolCode
        {
            get { return _toolCode; }
            set
            {
                _toolCode = value;
                // Only DAOs already registered get the value; a DAO added later keeps its own code
                // until ToolCode is set again.
                foreach (var dao in _daoList)
                {
                    dao.ToolCode = value;
                }
            }
        }
    }
}
