/*
 * Same two-level progress shape as the system one, as a distinct delegate type.
 */
namespace Renrafen.ToolBox.IService
{
    public delegate void ToolBaseDataProgressChangedEventHanlder(int mainMaxValue, int mainCurValue, int curTaskMaxValue, int curTaskValue, string curProgressInfo);
}
