/*
 * Drives the tool search screen by loading the category and system filter lists from the service,
 * starting the view's initial search and passing paged results back to the view. Opening a tool or
 * its details is handed to the main presenter, which is looked up at call time rather than held.
 * The constructor registers this presenter with the view.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using System.Windows.Forms;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Presenter
{
    class FindToolPresenter : IFindToolPresenter
    {
        private IFindToolService _findToolService = null;
        private IFindToolView _findToolView = null;

        public FindToolPresenter(IFindToolService findToolService, IFindToolView findToolView)
        {
            _findToolService = findToolService;
            _findToolView = findToolView;

            _findToolView.Presenter = this;
        }

        public UserControl FindToolView
        {
            get 
            {
                return _findToolView as UserControl;
            }
        }

        /// <summary>
        /// The service supplies each list together with its default entry through out parameters,
        /// and all of them are passed to the view in one call.
        /// </summary>
        public void InitialFindToolView(ToolSortTypeEnum toolSortType)
        {
            Bean defaultSort1 = null;
            IList<Bean> sort1List = _findToolService.GetToolSortList(out defaultSort1);

            Bean defaultSort2 = null;
            IList<Bean> sort2List = _findToolService.GetToolSysList(out defaultSort2);
            
            Bean defaultSortType=null;
            // None has no sort of its own, so it maps to descending in-time order with a visible
            // label; any other sort type gets an empty label.
            if(toolSortType==ToolSortTypeEnum.None)
            {
                defaultSortType=new Bean("按默认方式",((int)ToolSortTypeEnum.InTimeDesc).ToString());
            }
            else
            {
                defaultSortType=new Bean("",((int)toolSortType).ToString());
            }
            this._findToolView.InitialAndFindTool(sort1List, defaultSort1, sort2List, defaultSort2, defaultSortType);
        }

        /// <summary>
        /// The total record count comes back through the out parameter, so the view can page beyond
        /// the current list.
        /// </summary>
        public void OnFindTool(IList<ConditionViewEntity> listCondition, ToolSortTypeEnum sortType, int page)
        {
            int totalRecord = 0;
            IList<ToolViewEntity> list = this._findToolService.FindTool(listCondition, sortType, page, out totalRecord);

            this._findToolView.DisPlayTools(list, totalRecord, page);
        }

        public void OnOpenTool(string toolCode,string toolName)
        {
            IMainPresenter presenter = ObjectGetter.GetPresenter<IMainPresenter>();

            presenter.OpenTool(toolCode, toolName, null);
        }

        /// <summary>
        /// 查看工具详情
        /// </summary>
        /// <param name="toolCode"></param>
        public void OnViewToolDetail(string toolCode)
        {
            IMainPresenter presenter = ObjectGetter.GetPresenter<IMainPresenter>();

            string[] excuteParms = new string[] { toolCode };
            
            presenter.OpenTool(SysToolEnum.Tool_ViewTool.ToString(), SysToolEnumGetter.GetSysToolNameByEnum(SysToolEnum.Tool_ViewTool),excuteParms);
        }
    }
}
