namespace Renrafen.Tool.ComModule.Item.View
{
    /// <summary>
    /// Edge under the cursor while resizing. None means the mouse is left unhandled.
    /// </summary>
    enum CursorRegion
    {
        None = 0,  //不处理
        Left = 1,  //处理左侧拖动
        Right = 2, //处理右侧拖动
    }
}
