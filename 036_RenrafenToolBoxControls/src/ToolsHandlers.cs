namespace Renrafen.ToolBox.Controls
{
    /// <summary>
    /// 添加工具：the empty slot index that was clicked.
    /// </summary>
    public delegate void ToolsAddHandler(int index);

    /// <summary>
    /// 工具点击：code and name of the clicked tool.
    /// </summary>
    public delegate void ToolsClickedHandler(string toolCode, string toolName);

    /// <summary>
    /// 删除工具
    /// </summary>
    public delegate void ToolsDelHandler(string toolCode, int index);

    /// <summary>
    /// 编辑工具
    /// </summary>
    public delegate void ToolsEditHandler(string toolCode, int index);

    /// <summary>
    /// 左移工具
    /// </summary>
    public delegate void ToolsMoveLeftHandler(string toolCode, int index);

    /// <summary>
    /// 右移工具
    /// </summary>
    public delegate void ToolsMoveRightHandler(string toolCode, int index);
}
