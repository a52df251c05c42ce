/*
 * Delegate for Ali navigation events that carries AliNavigatedToUrlEventArgs.
 */
#region NameSpaces


#endregion

namespace Renrafen.Tool.ComModule.CommOperate.View
{
    public delegate void AliNavigatedToAimUrlEventHandler(AliNavigatedToUrlEventArgs e);
}
