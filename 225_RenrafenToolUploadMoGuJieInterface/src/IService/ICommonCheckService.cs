using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System;
using System.Collections.Generic;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadMoGuJie.IService
{
    /// <summary>
    /// CommonCheckService 的接口（成员取自实现类）
    /// </summary>
    public interface ICommonCheckService : IServiceBase
    {
        void CheckIntegrity(IList<Sp_item> viewEntityList );

        /// <summary>
        /// Runs the same checks for one item by id and returns the messages, but never touches the
        /// transfer record. An unknown id returns an empty string and saves nothing.
        /// </summary>
        string CheckIntegrity(int itemId);
    }
}
