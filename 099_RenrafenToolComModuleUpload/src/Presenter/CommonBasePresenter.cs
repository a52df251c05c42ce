/*
 * Base for upload presenters. It keeps a list of dependent services and pushes the ToolCode value
 * to each of them whenever ToolCode is set.
 */
using System.Collections.Generic;

using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Upload.Presenter
{
    /// <summary>
    /// 上传模块表示器基类
    /// </summary>
    public class CommonBasePresenter
    {
        /// <summary>
        /// 注册依赖服务
        /// </summary>
        /// <param name="service"></param>
        protected void RegisterService(ICommonServiceBase service)
        {
            _serviceList.Add(service);
        }

        private string _toolCode;

        /// <summary>
        /// 工具标识名
        /// </summary>
        public string ToolCode
        {
            get
            {
                return _toolCode;
            }
            set
            {
                // The value is copied at set time only, so a service registered after ToolCode was
                // set keeps its old code until ToolCode is set again.
                _toolCode = value;
                //依赖服务
                foreach (ICommonServiceBase service in _serviceList)
                {
                    service.ToolCode = value;
                }
            }
        }

        private IList<ICommonServiceBase> _serviceList = new List<ICommonServiceBase>();
    }
}
