/*
 * Base for presenters that keeps a list of registered services and pushes every ToolCode
 * assignment down to each of them.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.Presenter
{

    public class CommonBasePresenter
    {
        IList<ICommonServiceBase> _serviceList=new List<ICommonServiceBase>();
        private string _toolCode;

        protected void RegisterService(ICommonServiceBase service)
        {
            _serviceList.Add(service);
        }

        public string ToolCode {
            get { return _toolCode; }
            // Only services registered before this assignment receive the value; services
            // registered later wait for the next set.
            set { _toolCode = value;
                foreach (ICommonServiceBase item in _serviceList )
                {
                    item.ToolCode = value;
                }
            }
        }

    }
}
