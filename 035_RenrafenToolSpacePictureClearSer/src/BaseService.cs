/*
 * Keeps a tool code and pushes each assignment to every registered data-access object, so a
 * derived service sets the code once and all of its daos share it.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SpacePictureClear.Service
{
    public class BaseService
    {
        /// <summary>
        /// 工具编码
        /// </summary>
        private string _toolCode;

        /// <summary>
        /// 注册Dao对象
        /// </summary>
        /// <param name="dao"></param>
        protected void RegisterDao(ICommonDaoBase dao)
        {
            _daoList.Add(dao);
        }

        /// <summary>
        /// 工具编码
        /// </summary>
        public string ToolCode
        {
            get { return _toolCode; }
            set
            {
                _toolCode = value;
                // Only daos already in the list get the value; a dao registered after ToolCode was
                // set keeps its own code until the next assignment.
                foreach (var item in _daoList)
                {
                    item.ToolCode = value;
                }
            }
        }

        /// <summary>
        /// 已注册Dao
        /// </summary>
        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();
    }
}
