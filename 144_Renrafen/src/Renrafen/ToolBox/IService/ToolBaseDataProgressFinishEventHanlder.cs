/*
 * Finish callback for tool base data: success flag and error text.
 */
namespace Renrafen.ToolBox.IService
{
    public delegate void ToolBaseDataProgressFinishEventHanlder(bool suc, string errInfo);
}
