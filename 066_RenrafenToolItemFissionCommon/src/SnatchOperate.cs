/*
 * Both the final step and a restart of the tool's operation do the same thing: they fetch the
 * speed-upload presenter and start it.
 */
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ItemFission.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ItemFission.Common
{
    public class SnatchOperate : ToolOperate
    {
        public override void LastStep()
        {
            ISpeedUploadPresenter psr = ObjectGetter.GetPresenter<ISpeedUploadPresenter>();
            psr.Start();
        }

        public override void ReStart()
        {
            ISpeedUploadPresenter psr = ObjectGetter.GetPresenter<ISpeedUploadPresenter>();
            psr.Start();
        }
    }
}
