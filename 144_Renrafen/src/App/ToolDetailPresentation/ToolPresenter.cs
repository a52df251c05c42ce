/*
 * Shows the detail of one tool and handles the actions raised from that view. The constructor
 * attaches itself to the view. Start fetches the tool item, its sorts and its product asks by code
 * from the query service, then passes all three to the view in a single ShowTool call. OnOpenTool
 * hands a code to the main presenter, and OnSuggest builds a URL from configuration and opens it
 * in the default browser.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business.MyToolsAndList.Common;

namespace App.ToolDetailPresentation
{
    internal class ToolPresenter : ToolSuggestion.IToolSuggestPresenter, IPresenterBase
    {
        private App.ToolDetailing.IToolDetailView m_view;
        private IToolQueryService m_manager;

        public ToolPresenter(App.ToolDetailing.IToolDetailView view, IToolQueryService manager)
        {
            m_view = null;
            m_manager = null;


            m_view = view;
            // Setting this presenter on the view lets the view reach it, so the view must be
            // passed in before it raises any actions.
            m_view.Presenter = this;
            m_manager = manager;
        }
        public System.Windows.Forms.UserControl View
        {
            get
            {
                // The as-cast yields null rather than throwing when the view is not a UserControl.
                return (object)this.m_view as System.Windows.Forms.UserControl;
            }
        }

        public void Start(string code)
        {
            ToolItems.ToolItem item = this.m_manager.GetToolByCode(code);
            string sorts = this.m_manager.GetToolSorts(code);
            IList<Profiles.ProfileRecord> asks = this.m_manager.GetProductAsks(code);    
            this.m_view.ShowTool(item, sorts, asks);
        }



        public void OnOpenTool(string code,string text)
        {
            // Null or empty codes stop here, so the main presenter never receives one; the text is
            // not checked.
            if (string.IsNullOrEmpty(code))
            {
                return ;
            }

            App.Main.Presentation.IMainPresenter main = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<App.Main.Presentation.IMainPresenter>();
            main.OpenTool(code, text, null);
        }

        public void OnSuggest(string tooltitle, string tooltext)
        {
            // The base URL comes from configuration, with a fallback default, and each
            // AddParmToUrl result is reassigned so the parameters build up on it.
            string url = Renrafen.CommonUtil.AppConfig.GetConfig("SERVER_IP_Port", "Defaultbase", "http://server.example/");
			
            string loginTicket = CurrentLoginUser.Sequence;
            url = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(url, "loginTicket", loginTicket); 
			
            // Title and text are URL-encoded before being appended, while the login ticket is
            // appended as is.
            url = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(url, "ToolTitle", System.Web.HttpUtility.UrlEncode(tooltitle));
            url = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(url, "ToolText", System.Web.HttpUtility.UrlEncode(tooltext));

            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);

        }
    }
}
