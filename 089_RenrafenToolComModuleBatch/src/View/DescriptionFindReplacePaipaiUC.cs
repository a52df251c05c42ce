using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Batch;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Batch.View
{
    public partial class DescriptionFindReplacePaipaiUC : DevExpress.XtraEditors.XtraUserControl
    {
        public DescriptionFindReplacePaipaiUC()
        {
            // The controls exist only after this call, so Tag must be set afterwards. Tag lists
            // the inputs and the button to grey out, not the labels.
            InitializeComponent();
            //把需要灰度的控件作为控件的Tag传给用户控件
            this.Tag = new Control[7] { this.rtxtFragment,this.rtxtReplaced,this.chkIgnoreBlank,this.chkIgnoreCase,this.chkIgnoreDBC,this.chkIgnoreLineBreak,this.btnLookAtRes};
        }
      
    }
}
