/*
 * Stores a tool's label and visibility flag. The flag is false and the label is null until they
 * are set.
 */
using Renrafen.ToolBox.Common;

namespace ToolSettings;

internal class ToolOptions : ViewEntityBase
{
    private string label;

    public string GetLabel() => label;

    public void SetLabel(string value) => label = value;

    private bool isVisible;

    public bool GetIsVisible() => isVisible;

    public void SetIsVisible(bool value) => isVisible = value;
}
