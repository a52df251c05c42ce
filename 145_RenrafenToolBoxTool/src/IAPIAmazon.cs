namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// Amazon calls; the toolbox offers none yet (its implementation has no members).
    /// </summary>
    public interface IAPIAmazon
    {
    }
}
