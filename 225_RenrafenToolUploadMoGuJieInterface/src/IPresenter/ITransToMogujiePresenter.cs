using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System;
using System.Collections.Generic;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using System.Windows.Forms;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.UploadMoGuJie.IPresenter
{
    /// <summary>
    /// TransToMogujiePresenter 的接口（成员取自实现类）
    /// </summary>
    public interface ITransToMogujiePresenter : IPresenterBase
    {
        /// <summary>
        /// With a null or empty item list nothing is shown and no thread starts, so the result view
        /// never opens.
        /// </summary>
        void Start(int shopId);
    }
}
