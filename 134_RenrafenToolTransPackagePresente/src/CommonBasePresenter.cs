/*
 * Keeps a list of registered services and copies each newly set ToolCode value to every service
 * already in that list.
 */
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.TransPackage.Presenter
{
    public class CommonBasePresenter
    {
        private string _toolCode;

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
                // Services registered after this setter runs keep their own ToolCode until it is
                // set again.
                foreach (ICommonServiceBase service in _serviceList)
                {
                    service.ToolCode = value;
                }
            }
        }

        private IList<ICommonServiceBase> _serviceList = new List<ICommonServiceBase>();
    }
}
