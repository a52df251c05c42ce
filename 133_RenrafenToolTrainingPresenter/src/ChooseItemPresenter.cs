/*
 * Shows the item-choice view and opens web pages in the default browser. The constructor sets the
 * view's Presenter to this instance before storing the view, so the view can call back into
 * OnOpenWebUrl.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.Training.IView;
using Renrafen.Tool.Training.IPresenter;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.Training.Presenter
{
    public class ChooseItemPresenter : IChooseItemPresenter
    {
        private IChooseItemView _chooseItemView;
        public ChooseItemPresenter(IChooseItemView chooseItemView)
        {
            chooseItemView.Presenter = this;
            _chooseItemView = chooseItemView;
        }

        public void Start()
        {
            _chooseItemView.ShowView();
        }

        private static string _turnUrl = "http://www.tools-portal.example";
        /// <summary>
        /// A null or empty url falls back to the class's default address. The current login user's
        /// Sequence is then added as the secId parameter before the browser opens.
        /// </summary>
        public void OnOpenWebUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                url = _turnUrl;
            }
            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            url = UrlUtil.AddParmToUrl(url, "secId", CurrentLoginUser.Sequence);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
    }
}
