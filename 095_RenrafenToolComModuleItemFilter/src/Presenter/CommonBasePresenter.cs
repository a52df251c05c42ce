/*
 * Keeps a list of registered services and copies every ToolCode assignment to each of them.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.ItemFilter.Presenter
{
    class CommonBasePresenter
    {
        private string _toolCode;
        private IList<ICommonServiceBase> _serviceList = new List<ICommonServiceBase>();

        /// <summary>
        /// Services registered after ToolCode was set keep their own value until ToolCode is
        /// assigned again.
        /// </summary>
        protected void RegisterService(ICommonServiceBase service)
        {
            _serviceList.Add(service);
        }

        public string ToolCode
        {
            get { return _toolCode; }
            set
            {
                _toolCode = value;
                foreach (ICommonServiceBase service in _serviceList)
                {
                    service.ToolCode = value;
                }
            }
        }
    }
}
