/*
 * Keeps the services a presenter registers and copies each new ToolCode value into all of them, so
 * their data access runs under the presenter's tool code.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransSort.Presenter
{
    public class CommonBasePresenter
    {
        private IList<ICommonServiceBase> _serviceList = new List<ICommonServiceBase>();
        protected void RegisterService(ICommonServiceBase service)
        {
            _serviceList.Add(service);
        }

        private string _toolCode;
        public string ToolCode
        {
            get
            {
                return _toolCode;
            }
            set
            {
                _toolCode = value;
                // Only services registered before the setter runs get the value; a service
                // registered later keeps its own ToolCode until ToolCode is set again.
                foreach (ICommonServiceBase service in _serviceList)
                {
                    service.ToolCode = value;
                }
            }
        }
    }
}
