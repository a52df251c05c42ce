/*
 * Decides what happens when the user exits, using a saved choice or asking through a dialog and
 * saving the answer.
 */
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Presenter
{
    class ExitAppPresenter : IExitAppPresenter
    {
        private IExitAppView _view=null;

        private ISetService _setService = null;
           
        public ExitAppPresenter(IExitAppView view, ISetService setService)
        {
            _view = view;
            _setService = setService;
        }

        /// <summary>
        /// 启动
        /// </summary>
        /// <returns>返回-1表示取消，0表示退出，1表示最小化到系统托盘</returns>
        public int Start()
        {
            int selectOpe = _setService.SelectOpeWhenExit;

            bool noRemindNextTime = _setService.NoRemindNextTimeWhenExit;
            if (noRemindNextTime)
            {
                return selectOpe;
            }

            ExitAppViewEntity entity = new ExitAppViewEntity();
            entity.NoRemindNextTime = false;
            entity.SelectOpe = selectOpe;

            entity = this._view.ShowUseDialog(entity);

            if (entity == null)
            {
                //取消操作
                return -1;
            }

            _setService.SelectOpeWhenExit = entity.SelectOpe;
            _setService.NoRemindNextTimeWhenExit = entity.NoRemindNextTime;

            return entity.SelectOpe;
        }
    }
}
