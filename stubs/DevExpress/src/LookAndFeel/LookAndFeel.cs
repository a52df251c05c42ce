// Stand-in for DevExpress 8.2 (DevExpress.LookAndFeel): look-and-feel settings. They only choose
// how the DevExpress controls are painted; the stand-in controls are painted by WinForms, so the
// settings are kept and do nothing else.
namespace DevExpress.LookAndFeel
{
    /// <summary>The painting style.</summary>
    public enum LookAndFeelStyle
    {
        Flat,
        Skin
    }

    /// <summary>Look-and-feel settings of one control, or of the whole program (Default).</summary>
    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel defaultLookAndFeel = new UserLookAndFeel();

        public UserLookAndFeel()
        {
            this.SkinName = string.Empty;
            this.UseDefaultLookAndFeel = true;
        }

        /// <summary>The settings that every control uses unless told otherwise.</summary>
        public static UserLookAndFeel Default
        {
            get { return defaultLookAndFeel; }
        }

        public LookAndFeelStyle Style { get; set; }

        public string SkinName { get; set; }

        public bool UseDefaultLookAndFeel { get; set; }

        public bool UseWindowsXPTheme { get; set; }
    }

    /// <summary>Helpers for the program-wide look and feel.</summary>
    public static class LookAndFeelHelper
    {
        /// <summary>Asks every control to repaint in the default look and feel; the stand-in controls paint alike in every one.</summary>
        public static void ForceDefaultLookAndFeelChanged()
        {
        }
    }
}
