/*
 * Presents an Alibaba item description. It passes HTML content between callers and its view and
 * exposes the view as a WinForms control. It registers its service with the base class, so a
 * ToolCode set later reaches that service. At construction the view gets a back-reference to this
 * presenter.
 */
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.Presenter
{
    class AlibabaDescPresenter : CommonBasePresenter, IAlibabaDescPresenter
    {
       private IAlibabaDescView _alibabaDescView;
        private IAlibabaDescService _alibabaDescService;

        /// <summary>
        /// Fetches a view from ObjectGetter only while the field is null. The constructor already
        /// fills the field, so this happens only after the setter has cleared it.
        /// </summary>
        public IAlibabaDescView AlibabaDescViewPage
        {
            get
            {
                if (_alibabaDescView == null)
                {
                    _alibabaDescView = ObjectGetter.GetView<IAlibabaDescView>();
                }
                return _alibabaDescView;
            }
            set { _alibabaDescView = value; }

        }


        public AlibabaDescPresenter(IAlibabaDescView alibabaDescView, IAlibabaDescService alibabaDescService)
        {
            _alibabaDescView = alibabaDescView;
            _alibabaDescView.AlibabaDescPresenter = this;
            _alibabaDescService = alibabaDescService;
            this.RegisterService(_alibabaDescService);
        }


        public void InitAlibabaContent(string content)
        {
            _alibabaDescView.BodyHtml = content;
            _alibabaDescView.InitAlibabaContent(content);
        }

        public string GetContent()
        {
          return _alibabaDescView.BodyHtml;
        }

        public UserControl AlibabaDescView
        {
            // The as cast yields null when the view is not a UserControl.
            get { return _alibabaDescView as UserControl; }
        }

        public void FillDetails()
        {
            _alibabaDescView.FillDetails();
        }
    }
}
