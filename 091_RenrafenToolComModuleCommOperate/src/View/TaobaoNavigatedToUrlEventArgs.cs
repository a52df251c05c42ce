/*
 * Carries one completed page to subscribers: the address it was reached at, the target address it
 * matched, and its body HTML. The constructor fixes all three values.
 */
using System;

namespace Renrafen.Tool.ComModule.CommOperate.View
{
    public class TaobaoNavigatedToUrlEventArgs : EventArgs
    {
        public TaobaoNavigatedToUrlEventArgs(string curUrl, string aimUrl, string documentSource)
        {
            this.CurUrl = curUrl;
            this.AimUrl = aimUrl;
            this.DocumentSource = documentSource;
        }

        public string DocumentSource { get; private set; }

        public string CurUrl { get; private set; }

        public string AimUrl { get; private set; }
    }
}
