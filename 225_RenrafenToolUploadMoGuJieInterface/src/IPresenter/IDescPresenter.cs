/*
 * Presenter for the description editor control. Start loads the description pictures, BodyHtml
 * carries the HTML being edited, and DescView exposes the control so a host form can place it. The
 * two cleanup commands change the description content that the presenter holds.
 */
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System.Collections.Generic;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IService;
using System.Windows.Forms;
using System.IO;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.IPresenter
{
    /// <summary>
    /// DescPresenter 的接口（成员取自实现类）
    /// </summary>
    public interface IDescPresenter : IPresenterBase
    {
        UserControl DescView { get; }

        string BodyHtml { get; set; }

        void Start(IList<Sp_pictures> descPicList);

        /// <summary>
        /// 清除无效图片（没有路径的图片标签）
        /// </summary>
        void OnRemoveUselessPictures();

        /// <summary>
        /// 清除所有站外图片地址
        /// </summary>
        void OnClearATag();
    }
}
