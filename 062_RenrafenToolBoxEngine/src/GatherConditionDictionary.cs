using System.Collections.Generic;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 采集条件：the values a gather fills into the page, by operate content code (an input
    /// operate whose content has a code in here types that value instead of its default value)
    /// </summary>
    public class GatherConditionDictionary : Dictionary<string, object>
    {
    }
}
