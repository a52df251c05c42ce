/*
 * Callback type passing a PhotoBarViewEntity to progress listeners.
 */
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
namespace Renrafen.Tool.ComModule.CommOperate.IService
{
    public delegate void ProgressWaterChangedEventHandler(PhotoBarViewEntity viewEntity);
}
