/*
 * Defines a void delegate that receives a list of ToolFilter conditions.
 */
using System.Collections.Generic;
using ToolFilters;
                                                
namespace ListConditionDelegates {
    internal delegate void ListConditionHandler(System.Collections.Generic.IList<ToolFilters.ToolFilter> listCondition);
}
