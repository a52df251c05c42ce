/*
 * Base class for presenters in this module. It keeps a list of registered services, and whenever
 * ToolCode is set it copies the value into each of them. Services registered after a set keep
 * their own value until the next set.
 */
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.TransDetail.Presenter
{
    /// <summary>
    /// 转载详情层，Presenter基类
    /// </summary>
    public class CommonBasePresenter
    {
        private string _toolCode;
        /// <summary>
        /// 注册下面的所有Service，其余的业务实体不加ToolCode赋值
        /// </summary>
        /// <param name="service">Service实体</param>
        protected void RegisterService(ICommonServiceBase service)
        {
            _serviceList.Add(service);
        }

        /// <summary>
        /// 当前模块Code
        /// </summary>
        public string ToolCode
        {
            get
            {
                return _toolCode;
            }
            set
            {
                _toolCode = value;
                foreach (ICommonServiceBase service in _serviceList)
                {
                    service.ToolCode = value;
                }
            }
        }

        /// <summary>
        /// Initialized at declaration, so derived constructors can call RegisterService before any
        /// ToolCode is assigned.
        /// </summary>
        private IList<ICommonServiceBase> _serviceList = new List<ICommonServiceBase>();
    }
}
