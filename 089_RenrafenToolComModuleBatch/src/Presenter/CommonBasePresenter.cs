/*
 * Holds the services a presenter registers and pushes one ToolCode to all of them: setting
 * ToolCode stores it and assigns it to each registered service.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.Presenter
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
            get { return _toolCode; }
            // Only services registered before this set receive the value; one registered later
            // keeps its own ToolCode until ToolCode is set again.
            set
            {
                _toolCode = value;
                foreach (var item in _serviceList)
                {
                    item.ToolCode = value;
                }
            }
        }
    }
}
