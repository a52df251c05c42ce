/*
 * Main user control of the category conversion, hosting either the progress bar view or the result
 * view, each passed in as a UserControl and replacing whatever was shown before.
 */
using System.Windows.Forms;
using Renrafen.Tool.ComModule.TransSort.IPresenter;
using Renrafen.Tool.ComModule.TransSort.IView;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.TransSort.View
{
    /// <summary>
    /// 类目转换的主窗体
    /// </summary>
    internal partial class TransSortView : XtraUserControl,ITransSortView
    {
        public TransSortView()
        {
            InitializeComponent();
        }

        #region ITransSortView 成员

        public ITransSortPresenter Presenter { get; set; }

        #endregion

        #region ITransSortView 成员

        public void ShowProcessBar(System.Windows.Forms.UserControl progressBarView)
        {
            this.ShowUserControl(progressBarView);
        }

        public void ShowTransSortResult(System.Windows.Forms.UserControl transSortResultView)
        {
            this.ShowUserControl(transSortResultView);
        }

        #endregion

        /// <summary>
        ///在控件集合中显示传入的控件
        /// </summary>
        private void ShowUserControl(UserControl ucl)
        {
            // A null control is ignored and the current content stays.
            if (ucl == null)
            {
                return;
            }
            // Clearing first keeps a single child on the control; Controls.Clear removes the old
            // one without disposing it.
            this.Controls.Clear();
            this.Controls.Add(ucl);
            // Docking to fill makes the child resize with the host.
            ucl.Dock = DockStyle.Fill;
            ucl.Show();
        }
    }
}
