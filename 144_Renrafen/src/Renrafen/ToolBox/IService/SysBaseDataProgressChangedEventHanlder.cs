/*
 * Two-level progress: overall max and current, task max and current, plus text.
 */
namespace Renrafen.ToolBox.IService
{
    public delegate void SysBaseDataProgressChangedEventHanlder(int mainMaxValue, int mainCurValue, int curTaskMaxValue, int curTaskValue, string curProgressInfo);
}
