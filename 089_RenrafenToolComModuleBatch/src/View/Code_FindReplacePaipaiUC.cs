/*
 * Find/replace input panel that exposes its editors to other code through Tag.
 */
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Batch.View
{
    public partial class Code_FindReplacePaipaiUC : DevExpress.XtraEditors.XtraUserControl
    {
        #region 构造函数
        public Code_FindReplacePaipaiUC()
        {
            InitializeComponent();
            // The checkbox starts unchecked.
            chkEditSellProCode.Checked = false;
            // Tag carries the four inputs in a fixed order: find text, replace text,
            // chkEditSellProCode, then the ignore-case box. Anything reading Tag by index relies
            // on this order.
            this.Tag = new Control[] { txtFind, txtReplace,chkEditSellProCode,checkIgnoreCase};
        } 
        #endregion
    }
}
