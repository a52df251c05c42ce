// Stand-in for DevExpress 8.2 localizers (XtraEditors, XtraBars, XtraGrid, XtraLayout, XtraNavBar,
// XtraTreeList) and the Chinese set in DevExpress.LocalizationCHS. They only choose the language of
// the controls' built-in captions; the stand-in controls have none, so Active is only kept.
namespace DevExpress.XtraEditors.Controls
{
    /// <summary>Built-in captions of the editors; Active is the one in use.</summary>
    public class Localizer
    {
        public static Localizer Active { get; set; }
    }
}

namespace DevExpress.XtraBars.Localization
{
    /// <summary>Built-in captions of the bars; Active is the one in use.</summary>
    public class BarLocalizer
    {
        public static BarLocalizer Active { get; set; }
    }
}

namespace DevExpress.XtraGrid.Localization
{
    /// <summary>Built-in captions of the grid; Active is the one in use.</summary>
    public class GridLocalizer
    {
        public static GridLocalizer Active { get; set; }
    }
}

namespace DevExpress.XtraLayout.Localization
{
    /// <summary>Built-in captions of the layout control; Active is the one in use.</summary>
    public class LayoutLocalizer
    {
        public static LayoutLocalizer Active { get; set; }
    }
}

namespace DevExpress.XtraNavBar
{
    /// <summary>Built-in captions of the navigation bar; Active is the one in use.</summary>
    public class NavBarLocalizer
    {
        public static NavBarLocalizer Active { get; set; }
    }
}

namespace DevExpress.XtraTreeList.Localization
{
    /// <summary>Built-in captions of the tree list; Active is the one in use.</summary>
    public class TreeListLocalizer
    {
        public static TreeListLocalizer Active { get; set; }
    }
}

namespace DevExpress.LocalizationCHS
{
    /// <summary>Chinese captions for the editors.</summary>
    public class XtraEditorsLocalizer : DevExpress.XtraEditors.Controls.Localizer
    {
    }

    /// <summary>Chinese captions for the bars.</summary>
    public class XtraBarsLocalizer : DevExpress.XtraBars.Localization.BarLocalizer
    {
    }

    /// <summary>Chinese captions for the grid.</summary>
    public class XtraGridLocalizer : DevExpress.XtraGrid.Localization.GridLocalizer
    {
    }

    /// <summary>Chinese captions for the layout control.</summary>
    public class XtraLayoutLocalizer : DevExpress.XtraLayout.Localization.LayoutLocalizer
    {
    }

    /// <summary>Chinese captions for the navigation bar.</summary>
    public class XtraNavBarLocalizer : DevExpress.XtraNavBar.NavBarLocalizer
    {
    }

    /// <summary>Chinese captions for the tree list.</summary>
    public class XtraTreeListLocalizer : DevExpress.XtraTreeList.Localization.TreeListLocalizer
    {
    }
}
