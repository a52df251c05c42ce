/*
 * Hooks this tool into ToolOperate: LastStep does nothing, and ReStart forwards to the start-page
 * presenter obtained from ObjectGetter, whose StartPagePresenter implementation has an empty
 * ReStart body.
 */
using Renrafen.Tool.Print.Common;
using Renrafen.Tool.Print.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Print.Presenter
{
    /// <summary>
    /// 获取工具操作对象
    /// </summary>
    public class PrintOperate : ToolOperate
    {
        /// <summary>
        /// 最后一步
        /// </summary>
        public override void LastStep()
        {
            
        }

        /// <summary>
        /// 重新开始
        /// </summary>
        public override void  ReStart()
        {
            // The presenter is fetched from the factory on each call rather than kept in a field.
            IStartPagePresenter chooseItemPresenter = ObjectGetter.GetPresenter<IStartPagePresenter>();
            chooseItemPresenter.ReStart();
        }
    }
}
