using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 编辑全部商家编码（添加商品时窗口）
    /// </summary>
    /// <remarks>
    /// 操作步骤：
    /// 1. 输入编码前缀；
    /// 2. 输入编码后缀；
    /// 3. 是否修改销售属性商家编码
    /// 4. 输入新编码
    /// </remarks>
    public partial class Code_EditForAddPaipaiUC : XtraUserControl
    {
        public Code_EditForAddPaipaiUC()
        {
            InitializeComponent();
            this.chkEditSellProCode.Checked = false;
            // Tag holds only prefix, suffix and the checkbox, in that order; anything reading it
            // by index depends on this.
            this.Tag = new Control[] { this.txtPrefix, this.txtSuffix, this.chkEditSellProCode };
        }
    }
}
