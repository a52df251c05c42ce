/*
 * User control holding a multi-line box for activity page addresses, one per line. The box is also
 * put in Tag as a one-element Control array, so code that only holds this control can reach the
 * input.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Renrafen.Tool.BookGather.View
{
    /// <summary>
    /// 当当图书活动采集：输入活动页地址（每行一个）；输入框经 Tag 交给资料来源页面
    /// </summary>
    public class DangDangActivityGatheUC : XtraUserControl
    {
        private MemoEdit rtxtDDActiBUrls;

        public DangDangActivityGatheUC()
        {
            LabelControl lblInfo = new LabelControl { Location = new Point(20, 12), Text = "当当图书活动页地址（每行一个）：" };
            this.rtxtDDActiBUrls = new MemoEdit { Location = new Point(20, 36), Size = new Size(520, 200), Name = "rtxtDDActiBUrls" };
            this.rtxtDDActiBUrls.Multiline = true;
            this.rtxtDDActiBUrls.ScrollBars = ScrollBars.Vertical;
            this.Controls.Add(lblInfo);
            this.Controls.Add(this.rtxtDDActiBUrls);
            // Tag refers to the same MemoEdit instance, so text read through it is always current.
            this.Tag = new Control[] { this.rtxtDDActiBUrls };
            this.Name = "DangDangActivityGatheUC";
            this.Size = new Size(560, 250);
        }
    }
}
