/*
 * Presenter contract for the download-settings step. It moves forward and back and opens the
 * forbidden-term and custom-code dialogs. For a sysId it adds shops, exports, and lists the
 * Sys_shop rows. It also saves a shop's export target as OperationData.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.BookGather.IPresenter
{
    /// <summary>
    /// 展示器：DownloadSetPresenter
    /// </summary>
    public interface IDownloadSetPresenter : IPresenterBase
    {
        void Start();

        void NextStep();

        void LastStep();

        void OnForbiddenTermSetClick();

        string OnCustomCodeSetClick();

        void OnAddShopClick(int sysId);

        void OnExportClick(int sysId);

        IList<Sys_shop> ListShopBySysId(int sysId);

        void SaveShopExportTo(OperationData operationData);

        void UpdateOperationData(OperationData data);

        IDownloadOtherPresenter DownloadOtherPresenter { get; }

        IForbiddenTermSetPresenter ForbiddenTermSetPresenter { get; }

        ICustomCodeSetPresenter CustomCodeSetPresenter { get; }

        IChooseSourcesShopPresenter ChooseSourcesShopPresenter { get; }
    }
}
