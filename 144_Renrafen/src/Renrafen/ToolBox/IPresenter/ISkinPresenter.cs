/*
 * Declares skin switching on IPresenterBase: start and stop, change by skin code, a SkinChanged
 * event, and the current skin's back file returned as a string.
 */
#region

using System;
using Renrafen.ToolBox.Common;

#endregion

namespace Renrafen.ToolBox.IPresenter
{
    internal interface ISkinPresenter : IPresenterBase
    {
        void Start();
        void OnChangeSkin(string skinCode);
        void StartChangeSkin();
        void Stop();

        event EventHandler SkinChanged;
        string GetCurSkinBackFile();
    }
}
