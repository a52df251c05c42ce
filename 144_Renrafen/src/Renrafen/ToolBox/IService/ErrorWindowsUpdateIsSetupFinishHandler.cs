/*
 * Callback reporting whether setup happened, plus a string of update titles.
 */
namespace Renrafen.ToolBox.IService
{
    public delegate void ErrorWindowsUpdateIsSetupFinishHandler(bool isSetup, string updateTitles);
}
