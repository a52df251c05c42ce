/*
 * Delegate for Taobao navigation events that carries TaobaoNavigatedToUrlEventArgs.
 */
#region NameSpaces


#endregion

namespace Renrafen.Tool.ComModule.CommOperate.View
{
    public delegate void TaobaoNavigatedToAimUrlEventHandler(TaobaoNavigatedToUrlEventArgs e);
}
