/*
 * Presenter for the operation-speed setting view: it keeps the view passed to the constructor and
 * shows it on request. It registers no service, so setting ToolCode through the base class reaches
 * no service here.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IView;

namespace Renrafen.Tool.ComModule.CommOperate.Presenter
{
    public class AdJustToolSpeedPresenter : CommonBasePresenter, IAdJustToolSpeedPresenter
    {
        #region 变量			        

        /// <summary>
        /// 操作速度设置视图
        /// </summary>
        private IAdJustToolSpeedView _adJustToolSpeedView;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="adJustToolSpeedView"></param>
        public AdJustToolSpeedPresenter(IAdJustToolSpeedView adJustToolSpeedView)
        {
            _adJustToolSpeedView = adJustToolSpeedView;
        } 
        #endregion
        #region 操作速度设置
        /// <summary>
        /// 操作速度设置
        /// </summary>
        public void SpeedSetShowView()
        {
            // The view must have been supplied to the constructor, since it is used without a null
            // check.
            _adJustToolSpeedView.ShowView();
        }
        #endregion
    }
}
