/*
 * Callback types for reporting progress and final results of the sort-property run.
 */
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
namespace Renrafen.Tool.ComModule.CommOperate.IService
{
    /// <summary>
    /// maxValue is the bar's upper bound and currentValue is the position within it.
    /// </summary>
    public delegate void TransSortPropertyChangedEvent(int maxValue, int currentValue, string currentProgressInfo,string taskInfo);

    public delegate void TransSortPropertyEndEvent(List<TransSortPropertyViewEntity> viewEntityList);
}
