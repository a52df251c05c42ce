/*
 * Empty user control, 144 by 120 pixels. Apart from the designer setup and the standard disposal
 * of its components container, it has no members of its own, so its look and behavior come only
 * from whatever the code that uses it adds.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Renrafen.AutoRepair
{
	public class StepPanel : System.Windows.Forms.UserControl
	{
        private System.ComponentModel.Container components = null;

        public StepPanel()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        private void InitializeComponent()
		{
            // 
            // StepPanel
            // 
            this.Name = "StepPanel";
            this.Size = new System.Drawing.Size(144, 120);

		}
		#endregion
    }
}
