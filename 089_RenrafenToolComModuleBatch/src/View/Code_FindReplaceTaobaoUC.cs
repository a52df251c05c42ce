/*
 * User control for find-and-replace input, with find and replace text boxes and two check boxes.
 * It exposes these controls through Tag.
 */
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 淘宝标题/编码-查找替换
    /// </summary>
    public partial class Code_FindReplaceTaobaoUC : DevExpress.XtraEditors.XtraUserControl
    {
        public Code_FindReplaceTaobaoUC()
        {
            InitializeComponent();
            //默认不编辑销售属性编码
            this.chkEditSellProCode.Checked = false;
            // Tag exposes the controls in a fixed order: find text, replace text, sell-property
            // code check box, ignore-case check box. Any code that reads them by index depends on
            // this order.
            this.Tag = new Control[]{ this.txtFind,this.txtReplace,this.chkEditSellProCode,this.checkIgnoreCase};
        }
    }
}
