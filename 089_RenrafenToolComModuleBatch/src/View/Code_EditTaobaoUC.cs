/*
 * Sets up an editor panel for item-code prefix and suffix rules, with an optional group for
 * sale-property codes. It then exposes its editors through Tag as one ordered array.
 */
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 编辑全部商家编码
    /// </summary>
    /// <remarks>
    /// 操作步骤：
    /// 1. 输入编码前缀；
    /// 2. 设置后缀递增位置，从0开始；
    /// 3. 设置递增数量，主要是不想从1开始，可以从任意数字开始递增
    /// 4. 是否修改销售属性商家编码
    /// 5. 输入新编码
    /// </remarks>
    public partial class Code_EditTaobaoUC : XtraUserControl
    {
        public Code_EditTaobaoUC()
        {
            InitializeComponent();
            this.txtItemCodePrefix.Text = string.Empty;
            // These values run after InitializeComponent, so they override the designer values.
            // The suffix digit count becomes 3 instead of the designer's 1.
            this.numItemCodeSuffixCount.Value = 3;
            this.numItemCodeSuffix.Value = 1;

            this.chkEditSellProCode.Checked = false;
            this.txtSellProCodeSeparator.Text = "-";
            this.numSellProCodeSuffixCount.Value = 2;
            this.numSellProCodeSuffix.Value = 1;
            // Code reading Tag by index relies on this order, including the group box at index 3.
            this.Tag = new Control[] { this.txtItemCodePrefix, this.numItemCodeSuffixCount,
                                       this.numItemCodeSuffix,
                                       this.grpSellProCode,
                                       this.txtSellProCodeSeparator, this.numSellProCodeSuffix, this.numSellProCodeSuffixCount,
                                       this.chkEditSellProCode };
        }
    }
}
