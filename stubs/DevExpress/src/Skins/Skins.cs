// Stand-in for DevExpress 8.2 skins (DevExpress.Skins, DevExpress.UserSkins): registering skins and
// switching form skins only choose appearance, so these calls do nothing.
namespace DevExpress.Skins
{
    /// <summary>Turns the skinned painting of form borders on or off.</summary>
    public static class SkinManager
    {
        public static void EnableFormSkins()
        {
        }

        public static void DisableFormSkins()
        {
        }
    }
}

namespace DevExpress.UserSkins
{
    /// <summary>Registers the bonus skin set.</summary>
    public static class BonusSkins
    {
        public static void Register()
        {
        }
    }

    /// <summary>Registers the Office skin set.</summary>
    public static class OfficeSkins
    {
        public static void Register()
        {
        }
    }
}
