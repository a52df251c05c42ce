/*
 * Presenter contract with Start and an OnConfirm callback taking a bool, an Exception and a
 * string.
 */
namespace App.ConfirmDialogs
{
    using System;
    using Renrafen.ToolBox.Common;

    internal interface BackgroundPresenter : IPresenterBase
    {
        void Start();
        void OnConfirm(bool p0, Exception p1, string p2);
    }
}
