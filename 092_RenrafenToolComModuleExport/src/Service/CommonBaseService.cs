using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Export.Service
{
    internal class CommonBaseService
    {
        private string _toolCode;

        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();

        /// <summary>
        /// Duplicates are kept and receive the code once per registration.
        /// </summary>
        protected void RegisterDao(ICommonDaoBase dao)
        {
            _daoList.Add(dao);
        }

        public string ToolCode
        {
            get { return _toolCode; }
            // Pushes the code only to DAOs already registered, so register them before setting the
            // code, or set it again afterwards.
            set {
                _toolCode = value;

                foreach (var dao in _daoList)
                {
                    dao.ToolCode = value;
                }
            }
        }
    }
}
