namespace App.Startup
{
    /// <summary>
    /// Start-up hook that some constructors call first. It prepared the hidden string table; that
    /// table needs no preparing here (Resources2.StringTable.GetText2 answers each id's own text),
    /// so there is nothing left for it to do.
    /// </summary>
    internal static class StartupHook
    {
        internal static void Initialize()
        {
        }
    }
}
