/*
 * Presenter for the description edit dialog. ShowView takes the current description text,
 * DescPresenter supplies the embedded editor, OnRemovePics drops pictures, and OnOK ends the edit.
 */
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System.Collections.Generic;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadMoGuJie.IPresenter
{
    /// <summary>
    /// 描述编辑完成
    /// </summary>
    public delegate void EditCompleteEventHandle(string newDesc);

    /// <summary>
    /// EditDescPresenter 的接口（成员取自实现类）
    /// </summary>
    public interface IEditDescPresenter : IPresenterBase
    {
        IDescPresenter DescPresenter { get; set; }

        void ShowView(string desc);

        /// <summary>
        /// 删除不需要上传的图片
        /// </summary>
        void OnRemovePics();

        void OnOK();

        /// <summary>
        /// Subscribers receive the edited description as the newDesc argument of
        /// EditCompleteEventHandle.
        /// </summary>
        event EditCompleteEventHandle EditComplete;
    }
}
