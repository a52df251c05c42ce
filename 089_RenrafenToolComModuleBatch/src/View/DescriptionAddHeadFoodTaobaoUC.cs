using System.Windows.Forms;


namespace Renrafen.Tool.ComModule.Batch.View
{
    public partial class DescriptionAddHeadFoodTaobaoUC : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Exposes the head and foot editors and their edit buttons through Tag in this fixed
        /// order, so code that reads them by index depends on it.
        /// </summary>
        public DescriptionAddHeadFoodTaobaoUC()
        {
            InitializeComponent();

            this.Tag = new Control[] { rtxtHead, 
                                       rtxtFoot,
                                       btnEditHead, 
                                       btnEditFoot };

        }
    }
}
