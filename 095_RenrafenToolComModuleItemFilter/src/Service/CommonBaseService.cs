/*
 * Holds a tool code and passes it down to every DAO a derived service has registered. Derived
 * classes must call RegisterDao for each DAO before ToolCode is assigned, because the setter
 * copies the value only to DAOs already in the list.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.ItemFilter;
using Renrafen.Tool.ComModule.ItemFilter.IDao;
using Renrafen.Tool.ComModule.ItemFilter.IService;
using Renrafen.Tool.ComModule.ItemFilter.Dao;
using Renrafen.ToolBox.Tool.Commons;

namespace Renrafen.Tool.ComModule.ItemFilter.Service
{
    class CommonBaseService
    {
        private String _toolCode;
        /// <summary>
        /// DAOs that receive the tool code. A DAO added twice is simply assigned twice.
        /// </summary>
        private IList<Renrafen.ToolBox.Common.ICommonDaoBase> _daoList=new List<Renrafen.ToolBox.Common.ICommonDaoBase>();
        protected void RegisterDao(Renrafen.ToolBox.Common.ICommonDaoBase dao)
        {
            _daoList.Add(dao);
        }
        public String ToolCode
        {
            get { return _toolCode; }
            // A DAO registered after this runs keeps its own ToolCode until the next assignment.
            set
            {
                _toolCode = value;
                foreach (var item in _daoList)
                {
                    item.ToolCode = value;
                }
            }
        }
    }
}
