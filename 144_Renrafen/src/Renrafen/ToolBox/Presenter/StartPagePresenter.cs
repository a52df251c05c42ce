/*
 * Fills the start page view and turns its clicks into actions on other presenters.
 * InitialStartPageView shows tools inside and outside the toolbox plus four links supplied by the
 * service. Moves, adds, deletes and edits of often-used tools go to the IOftenToolsPresenter
 * resolved through ObjectGetter. Afterwards the list is reread from the service and shown again;
 * add and edit do this only when they return a tool. Tool clicks and "more tools" go to the main
 * presenter, and web links open in the default browser with the login sequence appended.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.ViewEntity;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Presenter
{
    class StartPagePresenter : IStartPagePresenter
    {

        #region 私有
        private IStartPageService _startPageService = null;
        private IFindToolService _findToolService = null;

        private IStartPageView _startPageView = null;
        #endregion

        public StartPagePresenter(IStartPageService startPageService, IStartPageView startPageView, IFindToolService findToolService)
        {
            this._startPageService = startPageService;
            this._findToolService = findToolService;
            this._startPageView = startPageView;

            this._startPageView.Presenter = this;

        }

        #region IStartPagePresenter 成员

        /// <summary>
        /// The as cast returns null instead of throwing when the view is not a UserControl.
        /// </summary>
        public UserControl StartPageView
        {
            get
            {
                return this._startPageView as UserControl;
            }
        }

        public void InitialStartPageView()
        {
            // The first display uses GetToolBoxTools, while later refreshes in DisplayOftenTools
            // use GetOftenTools; both feed the same view method.
            IList<ToolViewEntity> oftenTools = this._startPageService.GetToolBoxTools();
            this._startPageView.DisplayOftenTools(oftenTools);


            IList<ToolViewEntity> moreAndMostUseTools = this._startPageService.GetNotToolBoxTools();
            this._startPageView.DisplayMostUseTools(moreAndMostUseTools);


            string feedBackInfoUrl = this._startPageService.GetFeedbackInfoUrl();
            string activePicUrl = this._startPageService.GetActivePicUrl();
            string activeOrderUrlString = this._startPageService.GetActiveOrderUrl();
            string ggUrl = this._startPageService.GetGGUrl();

            this._startPageView.DisplayUserInfo(feedBackInfoUrl, activePicUrl, activeOrderUrlString, ggUrl);
        }



        public void OnMoreTools(ToolSortTypeEnum toolSortType)
        {
            // Presenters are resolved on each call instead of being stored, so this class holds no
            // reference to them.
            IMainPresenter mainPresenter = ObjectGetter.GetPresenter<IMainPresenter>();
            mainPresenter.OnOpenFindToolBySortType(toolSortType);
        }

        public void OnOftenToolsMoveRight(string toolCode)
        {
            IOftenToolsPresenter oftenToolsPresenter = ObjectGetter.GetPresenter<IOftenToolsPresenter>();
            oftenToolsPresenter.MoveRightOftenTool(toolCode);

            // Rereading from the service shows whatever order the other presenter stored, not a
            // locally changed copy.
            this.DisplayOftenTools();
        }

        public void OnOftenToolsMoveLeft(string toolCode)
        {
            IOftenToolsPresenter oftenToolsPresenter = ObjectGetter.GetPresenter<IOftenToolsPresenter>();
            oftenToolsPresenter.MoveLeftOftenTool(toolCode);

            this.DisplayOftenTools();
        }

        public void OnOftenToolsAdd(int indexNum)
        {
            IOftenToolsPresenter oftenToolsPresenter = ObjectGetter.GetPresenter<IOftenToolsPresenter>();

            // A null result means nothing was added, so the view is left as it was.
            ToolViewEntity toolViewEntitys = oftenToolsPresenter.AddOftenTool(indexNum);

            if (toolViewEntitys != null)
            {
                this.DisplayOftenTools();
            }

        }

        /// <summary>
        /// Shared refresh for every often-tool change: it fetches the current list from the service
        /// and passes it to the view.
        /// </summary>
        private void DisplayOftenTools()
        {
            IList<ToolViewEntity> toolViewEntitys = this._startPageService.GetOftenTools();

            this._startPageView.DisplayOftenTools(toolViewEntitys);
        }

        public void OnOftenToolsDel(string toolCode)
        {
            IOftenToolsPresenter oftenToolsPresenter = ObjectGetter.GetPresenter<IOftenToolsPresenter>();
            oftenToolsPresenter.DelOftenTool(toolCode);


            this.DisplayOftenTools();
        }

        public void OnOftenToolsEdit(string toolCode, int indexNum)
        {
            IOftenToolsPresenter oftenToolsPresenter = ObjectGetter.GetPresenter<IOftenToolsPresenter>();

            // Note the order: the index comes first and the code second, the reverse of this
            // method's parameters.
            ToolViewEntity toolViewEntitys = oftenToolsPresenter.EditOftenTool(indexNum, toolCode);

            if (toolViewEntitys != null)
            {
                this.DisplayOftenTools();
            }
        }



        #endregion



        public void OnToolsClick(string toolCode, string toolName)
        {
            IMainPresenter mainPresenter = ObjectGetter.GetPresenter<IMainPresenter>();
            mainPresenter.OpenTool(toolCode, toolName, null);
        }




        public void OnOpenWebUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                url = DomainSetting.WWW;
            }

            if (!string.IsNullOrEmpty(url))
            {
                url = UrlUtil.AddParmToUrl(url, "secId", CurrentLoginUser.Sequence);



                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }
    }
}
