/*
 * Shows a view entity's pending error in a warning box, resets the entity's stored error, then
 * moves focus to the control the error came from.
 */
using System.Windows.Forms;

namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 显示视图实体中的错误信息
    /// </summary>
    public static class ErrInfoShow
    {
        /// <summary>
        /// 有错误时弹出错误信息，并把焦点移到出错属性关联的控件上；没有错误时什么也不做。
        /// 显示过的错误即被清除，同一实体再次检查时记下新的错误
        /// </summary>
        public static void ShowError(ViewEntityBase viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }
            object errControl;
            string errInfo = viewEntity.GetError(out errControl);
            if (string.IsNullOrEmpty(errInfo))
            {
                return;
            }
            MessageBox.Show(errInfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            viewEntity.SetErrInfo(null, null);
            // The error source comes back as a plain object, so a value that is not a Control or
            // cannot take focus is skipped without throwing.
            Control control = errControl as Control;
            if (control != null && control.CanFocus)
            {
                control.Focus();
            }
        }
    }
}
