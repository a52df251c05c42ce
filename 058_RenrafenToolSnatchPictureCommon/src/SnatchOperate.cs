/*
 * Supplies the tool step operations for picture snatching: LastStep does nothing, and ReStart gets
 * the IChooseItemPresenter from ObjectGetter and passes the restart to it.
 */
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.ToolBox.Common;

using Renrafen.Tool.SnatchPicture.Common;
using Renrafen.Tool.SnatchPicture.IPresenter;
namespace Renrafen.Tool.SnatchPicture.Common
{
    /// <summary>
    /// 公共操作
    /// </summary>
    public class SnatchOperate:ToolOperate
    {

        public override void LastStep()
        {
           
        }
        public override void ReStart()
        {
            IChooseItemPresenter chooseItemPresenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();

            chooseItemPresenter.ReStart();
        }
    }
}
