/*
 * Keeps a list of registered DAO objects and pushes the tool code to each one whenever ToolCode is
 * set, so subclasses register their DAOs first and set the code afterwards.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.NoFlowDelete.Service
{
    public class BaseService
    {
        private string _toolCode;

        #region DaoBase注册
        /// <summary>
        /// DaoBase注册
        /// </summary>
        protected void RegisterDao(ICommonDaoBase dao)
        {
            // Registering does not copy the current tool code, so a DAO added after ToolCode was
            // set keeps its own value until ToolCode is assigned again.
            _daoList.Add(dao);
        }
        #endregion


        public string ToolCode
        {
            get { return _toolCode; }
            set
            {
                _toolCode = value;
                // Every registered DAO receives the same value, including null.
                foreach (var dao in _daoList)
                {
                    dao.ToolCode = value;
                }
            }
        }


        /// <summary>
        /// DAO列表
        /// </summary>
        private System.Collections.Generic.IList<ICommonDaoBase> _daoList = new System.Collections.Generic.List<ICommonDaoBase>();
    }
}
