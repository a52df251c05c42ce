/*
 * Keeps a list of services that subclasses register and pushes each new ToolCode value to every
 * one of them. A presenter and its registered services therefore share one tool code. A service
 * registered after a set only receives later values.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.PicMove.Presenter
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
