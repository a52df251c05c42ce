/*
 * Connects the tool search view to the search service. The constructor registers itself as the
 * view's presenter, and InitialFindToolView loads the sort and system filter lists with their
 * defaults and has the view run its first search. OnFindTool fetches one page of tools and the
 * total count for the view to display. Opening a tool or its detail is delegated to the main
 * presenter, which is resolved from the container at each call.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Engine;


namespace ToolFinder
{
    class ToolFindPresenter : App.ToolFinding.FindToolViewPresenter, Renrafen.ToolBox.Common.IPresenterBase
    {
        private IToolListView toolListView;
        private IToolSearchService toolSearchService;

        public ToolFindPresenter(
            IToolSearchService searchService,
            IToolListView listView)
        {
            this.toolSearchService = null;
            this.toolListView = null;

            this.toolSearchService = searchService;
            this.toolListView = listView;
            this.toolListView.Presenter = this;
        }

        public UserControl FindToolView
        {
            get
            {
                // Null when the view is not a UserControl.
                return toolListView as UserControl;
            }
        }

        public void InitialFindToolView(ToolSortTypeEnum sortType)
        {
            Bean sortDefault = null;
            IList<Bean> sortList = this.toolSearchService.GetToolSortList(out sortDefault);

            Bean sysDefault = null;
            IList<Bean> sysList = this.toolSearchService.GetToolSysList(out sysDefault);

            Bean selected = null;

            // None selects a fixed entry with a text from the string table and the value "5". Any
            // other sort type becomes an entry with empty text and the enum's numeric value, so a
            // member with value 3 gives "3".
            if (sortType == ToolSortTypeEnum.None)
            {
                selected = new Bean(
                    Resources2.StringTable.GetText2(22984),
                    "5");
            }
            else
            {
                selected = new Bean(
                    "",
                    ((int)sortType).ToString());
            }

            this.toolListView.InitialAndFindTool(
                sortList,
                sortDefault,
                sysList,
                sysDefault,
                selected);
        }
        public void OnFindTool(IList<ToolFilter> filters, ToolSortTypeEnum sortType, int pageIndex)
        {
            int totalCount = 0;

            IList<ToolItem> tools =
                this.toolSearchService.FindTool(filters, sortType, pageIndex, out totalCount);

            this.toolListView.DisPlayTools(tools, totalCount, pageIndex);
        }

        public void OnOpenTool(string toolId, string toolName)
        {
            App.Main.Presentation.IMainPresenter mainPresenter = ObjectGetter.GetPresenter<App.Main.Presentation.IMainPresenter>();
            mainPresenter.OpenTool(toolId, toolName, null);
        }


        public void OnViewToolDetail(string toolId)
        {
            App.Main.Presentation.IMainPresenter mainPresenter = ObjectGetter.GetPresenter<App.Main.Presentation.IMainPresenter>();

            string[] args = new string[] { toolId };
            // Opens the built-in view tool rather than the tool itself, passing the requested tool
            // id as its only argument.
            mainPresenter.OpenTool(SysToolEnum.Tool_ViewTool.ToString(), ToolConverters.SysToolConverter.GetToolDisplayName(SysToolEnum.Tool_ViewTool), args);
        }
    }
}
