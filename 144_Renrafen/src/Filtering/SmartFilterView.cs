/*
 * Wraps a single smart-filter switch as a bool property, false until set.
 */
using Renrafen.ToolBox.DbEntity;

namespace Filtering
{
    class SmartFilterView:Renrafen.ToolBox.Common.ViewEntityBase
    {
        bool smartFilter;
        public bool SmartFilter
        {
            get { return smartFilter; }
            set { smartFilter = value; }
        }
    }
}
