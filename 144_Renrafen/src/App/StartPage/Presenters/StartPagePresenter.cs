/*
 * Fills the start page from the tool list service and handles the page's actions. Edits to
 * often-used tools go to an ISortEditorPresenter fetched from ObjectGetter, and the often-tools
 * area is then reloaded from GetOftenTools. Opening tools and tool sort lists goes to the
 * IMainPresenter. The view holds a back-reference to this presenter and calls these methods. Web
 * links fall back to a domain setting and carry the login sequence.
 */
#region 系统应用
using System;
using System.Collections.Generic;
#endregion

#region 框架引用
using Renrafen.CommonUtil;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

using App.Main.Presentation;
using App.OftenTools;
using Services.OftenTools;
#endregion


namespace App.StartPage.Presenters
{
    #region 开始视图槽 StartPagePresenter
    /// <summary>
    /// 主视图前端开始槽定义
    /// </summary>
    class StartPagePresenter : StartPageContracts.IStartPagePresenter,IPresenterBase
    {
        #region 私有变量


        /// <summary>
        /// 视图展示首页方法
        /// </summary>
        private IToolListService toolListService = null;

        /// <summary>
        /// 工具查询服务
        /// </summary>
        private IToolSearchService toolSearchService = null;

        /// <summary>
        /// 主视图对象，主程序框架
        /// </summary>
        private ToolDisplay.IToolDisplayView lFormView = null;

        #endregion

        #region 构造方法	

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="listService"></param>
        /// <param name="view"></param>
        /// <param name="searchService"></param>
        public StartPagePresenter(IToolListService listService, ToolDisplay.IToolDisplayView view, IToolSearchService searchService)
        {
            this.toolListService = null;
            this.toolSearchService = null;
            this.lFormView = null;

            this.toolListService = listService;
            this.toolSearchService = searchService;
            this.lFormView = view;
            // The view needs this back-reference so its events can call the On... handlers below.
            this.lFormView.Presenter = this;
        }
        #endregion


        #region 实现接口方法 StartPageView
        /// <summary>
        /// 实现接口方法
        /// </summary>
        /// <returns></returns>
        public System.Windows.Forms.UserControl StartPageView
        {
            get
            {
                // The as-cast yields null if the view is not a UserControl, so the start page
                // would get no control.
                return this.lFormView as System.Windows.Forms.UserControl;
            }
        }
        #endregion

        #region 实现接口方法 InitialStartPageView
        /// <summary>
        /// 初始化开始视图所有内容
        /// </summary>
        public void InitialStartPageView()
        {
            //【1】工具箱工具
            IList<ToolItem> lToolBoxItem = this.toolListService.GetToolBoxTools();
            // On first load, toolbox tools fill the often-tools area. RefreshOftenTools later
            // refills that same area from GetOftenTools.
            this.lFormView.DisplayOftenTools(lToolBoxItem);


            //【2】常用工具
            lToolBoxItem = this.toolListService.GetNotToolBoxTools();
            // Tools outside the toolbox fill the most-used area, which no edit handler here
            // reloads.
            this.lFormView.DisplayMostUseTools(lToolBoxItem);

            //【3】反馈登录地址
            String sFeedbackInfoUrl = this.toolListService.GetFeedbackInfoUrl();
            String sActivePicUrl = this.toolListService.GetActivePicUrl();
            String sActiveOrderUrl = this.toolListService.GetActiveOrderUrl();

            //广告地址
            String sGGUrl = this.toolListService.GetGGUrl();
            // The four strings go to the view in this order: feedback, active picture, active
            // order, then the advert URL.
            this.lFormView.DisplayUserInfo(sFeedbackInfoUrl, sActivePicUrl, sActiveOrderUrl, sGGUrl);
        }
        #endregion
        
        #region 实现接口方法 OnMoreTools
        /// <summary>
        /// 单击工具箱更多工具事件对应的处理方法
        /// </summary>
        /// <param name="sortType">视图传递的参数值</param>
        public void OnMoreTools(ToolSortTypeEnum sortType)
        {
            IMainPresenter lPresenter = ObjectGetter.GetPresenter<IMainPresenter>();
            // Sort-type navigation belongs to the main presenter, which is looked up on every
            // call.
            lPresenter.OnOpenFindToolBySortType(sortType);
            
        }
        #endregion

        #region 实现接口方法 OnOftenToolsMoveRight
        /// <summary>
        /// 常用工具右移
        /// </summary>
        /// <param name="toolCode"></param>
        public void OnOftenToolsMoveRight(String toolCode)
        {
            //常用行修改为工具栏
            ISortEditorPresenter lPresenter = ObjectGetter.GetPresenter<ISortEditorPresenter>();
            // The area is refreshed whether or not the move changed anything.
            lPresenter.MoveRightOftenTool(toolCode);
            //重新制定工具栏
            RefreshOftenTools();
        }
        #endregion

        #region 实现接口方法 OnOftenToolsMoveLeft
        /// <summary>
        /// 常用工具左移
        /// </summary>
        /// <param name="toolCode"></param>
        public void OnOftenToolsMoveLeft(String toolCode)
        {
            //常用行修改为工具栏
            ISortEditorPresenter lPresenter = ObjectGetter.GetPresenter<ISortEditorPresenter>();
            // Mirrors the right move and also refreshes unconditionally.
            lPresenter.MoveLeftOftenTool(toolCode);
            //重新制定工具栏
            RefreshOftenTools();
        }
        #endregion

        #region 实现接口方法 OnOftenToolsAdd
        /// <summary>	
        /// 常用工具栏增加一个常用工具
        /// </summary>
        /// <param name="toolId"></param>
        public void OnOftenToolsAdd(Int32 toolId)
        {
            // AddOftenTool returns the added item or null; only a non-null result triggers a
            // refresh.
            ISortEditorPresenter lPresenter = ObjectGetter.GetPresenter<ISortEditorPresenter>();
            ToolItem lToolEntity = lPresenter.AddOftenTool(toolId);
            if (lToolEntity != null)
            {
                RefreshOftenTools();
            }
        }
        #endregion

        #region 方法 RefreshOftenTools
        /// <summary>	
        /// 指定常用工具
        /// </summary>
        private void RefreshOftenTools()
        {
            // Reloads from the service so the view shows the stored order after a move, add,
            // delete or edit.
            IList<ToolItem> lToolBoxItem = this.toolListService.GetOftenTools();
            this.lFormView.DisplayOftenTools(lToolBoxItem);
        }
        #endregion

        #region 实现接口方法 OnOftenToolsDel
        /// <summary>
        /// 常用工具删除
        /// </summary>
        /// <param name="toolCode"></param>
        public void OnOftenToolsDel(String toolCode)
        {
            //常用行修改为工具栏
            ISortEditorPresenter lPresenter = ObjectGetter.GetPresenter<ISortEditorPresenter>();
            // Refreshes unconditionally, unlike add and edit, which depend on a returned item.
            lPresenter.DelOftenTool(toolCode);
            //重新指定工具栏
            RefreshOftenTools();
            
        }
        #endregion

        #region 实现接口方法 OnOftenToolsEdit
        /// <summary>	
        /// 常用工具编辑
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="toolId"></param>
        public void OnOftenToolsEdit(String toolCode, Int32 toolId)
        {
            //常用行修改为工具栏
            ISortEditorPresenter lPresenter = ObjectGetter.GetPresenter<ISortEditorPresenter>();
            // EditOftenTool takes the id first and the code second, the reverse of this method's
            // parameters.
            ToolItem lToolEntity = lPresenter.EditOftenTool(toolId, toolCode);
            if (lToolEntity != null)
            {
                //重新指定工具栏
                RefreshOftenTools();
            }
        }
        #endregion

        #region 实现接口方法 OnToolsClick
        /// <summary>
        /// 单击工具栏工具
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="toolName"></param>
        public void OnToolsClick(String toolCode, String toolName)
        {
            IMainPresenter lPresenter = ObjectGetter.GetPresenter<IMainPresenter>();
            // The third argument is passed as null.
            lPresenter.OpenTool(toolCode, toolName, null);
            
        }
        #endregion

        #region 实现接口方法 OnOpenWebUrl
        /// <summary>	
        /// 响应视图打开网站地址方法	
        /// </summary>
        /// <param name="url"></param>
        public void OnOpenWebUrl(string url)
        {
            // An empty or null URL falls back to the configured site address.
            if (String.IsNullOrEmpty(url))
            {
                url = Renrafen.ToolBox.Business.IService.DomainSetting.WebUrl;
            }
            // If the fallback is also empty, nothing opens and no error is shown.
            if (String.IsNullOrEmpty(url))
            {
                return;
            }
            // Every opened URL carries the current user's sequence as a "sequence" query
            // parameter.
            url = UrlUtil.AddParmToUrl(url, "sequence", CurrentLoginUser.Sequence);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
        #endregion


    }
    #endregion
}
