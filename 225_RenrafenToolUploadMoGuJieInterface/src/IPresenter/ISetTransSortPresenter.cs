/*
 * Presenter for the step that sets transfer sorts. Start shows the step, OnNext advances,
 * OnBeforeStep runs before going back, OnStop halts, and OnRestart starts the sort conversion
 * over. It carries a settable SysId and DataSetPresenter.
 */
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.ComModule.DbEntity;
using System.Collections;

namespace Renrafen.Tool.UploadMoGuJie.IPresenter
{
    /// <summary>
    /// SetTransSortPresenter 的接口（成员取自实现类）
    /// </summary>
    public interface ISetTransSortPresenter : IPresenterBase
    {
        /// <summary>
        /// IMogujieTransDetailResultPresenter has a settable SysId of the same name.
        /// </summary>
        int SysId { get; set; }

        /// <summary>
        /// 显示界面
        /// </summary>
        void Start();

        IDataSetPresenter DataSetPresenter { get; set; }

        /// <summary>
        /// Read-only here, so this presenter cannot be replaced through the interface.
        /// </summary>
        ITransToMogujiePresenter TransToMogujiePresenter { get; }

        /// <summary>
        /// 上一步前需要做的操作
        /// </summary>
        void OnBeforeStep();

        /// <summary>
        /// 下一步操作
        /// </summary>
        void OnNext();

        void OnStop();

        /// <summary>
        /// 转换类目重新开始
        /// </summary>
        void OnRestart();
    }
}
