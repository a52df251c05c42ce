/*
 * Declares a presenter contract exposing a description view and its HTML body, with commands to
 * remove unused pictures and clear link tags.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.IPresenter
{
    public interface IDescPresenter : ICommonPresenterBase, IPresenterBase
    {
        UserControl DescView { get; }
        string BodyHtml { get; set; }
        void OnRemoveUselessPictures();
        void OnClearATag();
    }
}
