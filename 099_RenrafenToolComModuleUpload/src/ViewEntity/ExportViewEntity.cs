/*
 * Holds one exported item's id, name and system text as a view entity built on ViewEntityBase.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Upload.ViewEntity
{
    public class ExportViewEntity : ViewEntityBase
    {
        public int ItemId
        {
            set;
            get;
        }

        public string ItemName
        {
            set;
            get;
        }

        public string SysInfo
        {
            set;
            get;
        }
    }
}
