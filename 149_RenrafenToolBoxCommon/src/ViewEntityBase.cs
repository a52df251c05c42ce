/*
 * Keeps one validation error at a time, plus a map from property names to the controls that show
 * them. GetError joins the two, so the caller gets both the message and the control to point at.
 */
using System.Collections.Generic;

namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 视图实体的基类：保存校验错误信息，以及属性与界面控件的对应关系
    /// </summary>
    public class ViewEntityBase
    {
        private string _errInfo;
        private string _errPropertyName;
        private readonly Dictionary<string, object> _propertyControls = new Dictionary<string, object>();

        /// <summary>
        /// 设置错误信息，替换之前的错误
        /// </summary>
        /// <param name="errInfo">错误信息</param>
        /// <param name="propertyName">出错的属性名，不属于某个属性时为 null</param>
        public void SetErrInfo(string errInfo, string propertyName)
        {
            _errInfo = errInfo;
            _errPropertyName = propertyName;
        }

        /// <summary>
        /// 把属性关联到显示它的控件，该属性出错时由 GetError 返回这个控件
        /// </summary>
        public void RelativePropertyToControl(string propertyName, object control)
        {
            // The indexer overwrites, so relating the same property again keeps only the latest
            // control.
            _propertyControls[propertyName] = control;
        }

        /// <summary>
        /// 取错误信息，没有错误时为 null
        /// </summary>
        /// <param name="errControl">出错属性关联的控件，没有关联时为 null</param>
        public string GetError(out object errControl)
        {
            errControl = null;
            // Without an error property name, errControl stays null. TryGetValue also leaves it
            // null when the name has no related control.
            if (!string.IsNullOrEmpty(_errPropertyName))
            {
                _propertyControls.TryGetValue(_errPropertyName, out errControl);
            }
            return _errInfo;
        }
    }
}
