/*
 * Base presenter that keeps a list of registered services and pushes every ToolCode assignment to
 * each of them.
 */
using System.Collections.Generic;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.Presenter
{
    public class CommonBasePresenter
    {
        #region 基本调用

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
                // Only services registered before the assignment get the value; a service
                // registered later keeps its own ToolCode until the next assignment.
                foreach (var item in _serviceList)
                {
                    item.ToolCode = value;
                }
            }
        } 
        #endregion
    }
}
