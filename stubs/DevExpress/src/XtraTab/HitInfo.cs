// Stand-in for DevExpress 8.2 (DevExpress.XtraTab.ViewInfo): what XtraTabControl.CalcHitInfo finds
// at a point.
namespace DevExpress.XtraTab.ViewInfo
{
    /// <summary>The part of a tab control at a point.</summary>
    public enum XtraTabHitTest
    {
        None,
        PageHeader
    }

    /// <summary>The result of XtraTabControl.CalcHitInfo.</summary>
    public class XtraTabHitInfo
    {
        internal XtraTabHitInfo(XtraTabHitTest hitTest, XtraTabPage page)
        {
            this.HitTest = hitTest;
            this.Page = page;
        }

        public XtraTabHitTest HitTest { get; private set; }

        /// <summary>The page whose header is at the point, or null.</summary>
        public XtraTabPage Page { get; private set; }

        /// <summary>Whether the point is on a part of the control that the hit test names.</summary>
        public bool IsValid
        {
            get { return this.HitTest != XtraTabHitTest.None; }
        }
    }
}
