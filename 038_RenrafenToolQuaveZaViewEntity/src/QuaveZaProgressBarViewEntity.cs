/*
 * Holds progress-bar state for a view: a task caption, maximum and current values, and progress
 * text.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.ViewEntity
{
  public  class QuaveZaProgressBarViewEntity:ViewEntityBase
    {
        public string TaskInfo { get; set; }
        public int MaxValue { get; set; }
        public int CurValue { get; set; }
        public string ProgressInfo { get; set; }
    }
}
