/*
 * Converts between text, SysToolEnum values and display names. ParseToolEnum matches text to a
 * member name, ignoring case and surrounding spaces, and returns None when there is no match.
 * GetToolDisplayName looks up the localized text for each listed member.
 */
using Renrafen.ToolBox.ViewEntity;
using System;

namespace ToolConverters;

internal class SysToolConverter
{
    public static SysToolEnum ParseToolEnum(string szValueStr)
    {
        if (string.IsNullOrEmpty(szValueStr))
        {
            return SysToolEnum.None;
        }

        // Trimming and upper-casing both sides makes the match ignore case and spaces. For
        // example, " tool_shopset " becomes "TOOL_SHOPSET", which equals
        // Tool_ShopSet.ToString().ToUpper().
        szValueStr = szValueStr.Trim().ToUpper();
        Array values = Enum.GetValues(typeof(SysToolEnum));
        // The first member whose name matches wins, so the search stops at the first hit.
        foreach (SysToolEnum szJsonStr in values)
        {
            if (szValueStr == szJsonStr.ToString().ToUpper())
            {
                return szJsonStr;
            }
        }

        // Text that matches no member gives None, the same result as null or empty input. Callers
        // cannot tell "None" typed on purpose from text that was not recognized.
        return SysToolEnum.None;
    }

    public static string GetToolDisplayName(SysToolEnum mode)
    {
        switch (mode)
        {
            case SysToolEnum.None:
                // Each listed member maps to a numbered entry in the string table.
                return Resources2.StringTable.GetText2(85470);
            case SysToolEnum.Tool_FindTool:
                return Resources2.StringTable.GetText2(85486);
            case SysToolEnum.Tool_ShopSet:
                return Resources2.StringTable.GetText2(85498);
            case SysToolEnum.Tool_StartPage:
                return Resources2.StringTable.GetText2(85510);
            case SysToolEnum.Tool_ViewTool:
                return Resources2.StringTable.GetText2(85520);
            case SysToolEnum.Tool_DownOrUpgrade:
                return Resources2.StringTable.GetText2(85536);
            // Any value not listed above, such as an integer cast to SysToolEnum, gives an empty
            // string instead of throwing.
            default:
                return "";
        }
    }
}
