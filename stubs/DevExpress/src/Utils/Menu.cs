// Stand-in for DevExpress 8.2 (DevExpress.Utils.Menu): a pop-up menu and its items, on the WinForms
// context menu, for DropDownButton.DropDownControl.
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    /// <summary>A pop-up menu; Items takes DXMenuItem entries.</summary>
    public class DXPopupMenu : ContextMenuStrip
    {
    }

    /// <summary>One entry of a DXPopupMenu; Click is raised when it is chosen.</summary>
    public class DXMenuItem : ToolStripMenuItem
    {
        public string Caption
        {
            get { return this.Text; }
            set { this.Text = value; }
        }
    }
}
