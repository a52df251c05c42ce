/*
 * Hosts editors for head and foot text with their edit buttons; the constructor publishes them
 * through Tag as a Control array in the order head text, foot text, head button, foot button.
 */
using System.Windows.Forms;


namespace Renrafen.Tool.ComModule.Batch.View
{
    public partial class DescriptionAddHeadFoodPaipaiUC : DevExpress.XtraEditors.XtraUserControl
    {
        public DescriptionAddHeadFoodPaipaiUC()
        {
            InitializeComponent();

            this.Tag = new Control[] { rtxtHead, 
                                       rtxtFoot,
                                       btnEditHead, 
                                       btnEditFoot };

        }
    }
}
