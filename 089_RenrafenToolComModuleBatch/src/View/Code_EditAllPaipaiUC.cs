/*
 * Hosts a replace-all text box and a checkbox; the constructor clears the checkbox and exposes
 * both controls through Tag as a Control array, text box first.
 */
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// Code_EditAllPaipai
    /// </summary>
    public partial class Code_EditAllPaipaiUC : DevExpress.XtraEditors.XtraUserControl
    {
        public Code_EditAllPaipaiUC()
        {
            InitializeComponent();

            chkEditSellProCode.Checked = false;
            this.Tag = new Control[] { txtReplaceAll, chkEditSellProCode };
        }
    }
}
