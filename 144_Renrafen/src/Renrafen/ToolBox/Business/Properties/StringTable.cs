namespace Renrafen.ToolBox.Business.Properties
{
    /// <summary>
    /// The string table as the main window (ToolBoxMainWindow/MainForm) reaches it through this
    /// namespace: the same table as Resources2.StringTable.
    /// </summary>
    internal static class StringTable
    {
        public static string GetText2(int id)
        {
            return Resources2.StringTable.GetText2(id);
        }
    }
}
