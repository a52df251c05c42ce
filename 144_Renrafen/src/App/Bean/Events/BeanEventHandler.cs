using Renrafen.CommonUtil;

namespace App.Bean.Events
{
    /// <summary>
    /// 选中的条件项（Bean）改变
    /// </summary>
    internal delegate void BeanEventHandler(ToolFinderView.BeanSelector sender, Renrafen.CommonUtil.Bean bean);
}
