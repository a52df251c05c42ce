/*
 * Wraps the custom-code settings view: Start opens it through the view's own Start and returns the
 * string that view produces, which DownloadSetPresenter.OnCustomCodeSetClick passes back to its
 * caller.
 */
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.Tool.BookGather.IView;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.Presenter
{
    /// <summary>
    /// 自定义编码设置
    /// (设置图书)
    /// </summary>
    public class CustomCodeSetPresenter : ICustomCodeSetPresenter
    {

        private ICustomCodeSetView _customCodeSetView;


        public CustomCodeSetPresenter(ICustomCodeSetView customCodeSetView)
        {
            _customCodeSetView = customCodeSetView;
        }

        public string Start()
        {
            return _customCodeSetView.Start();
        }
    }

}
