/*
 * Dialog view contract that shows an Exception and is driven by BackgroundPresenter from
 * ConfirmDialogs.
 */
namespace App.ErrorDialogs
{
    using System;
    using Renrafen.ToolBox.Common;

    internal interface UseDialogView : IViewBase
    {
        App.ConfirmDialogs.BackgroundPresenter Presenter { get; set; }
        void ShowUseDialog(Exception p0);
    }
}
