namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// ExcuteUseProgessBar 在后台线程执行的方法
    /// </summary>
    public delegate object ExcuteDelegate(params object[] parms);
}
