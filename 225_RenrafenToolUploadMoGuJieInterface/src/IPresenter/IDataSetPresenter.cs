using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System.Collections.Generic;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadMoGuJie.IPresenter
{
    /// <summary>
    /// DataSetPresenter 的接口（成员取自实现类）
    /// </summary>
    public interface IDataSetPresenter : IPresenterBase
    {
        Renrafen.Tool.ComModule.CommOperate.IPresenter.IChooseShopPresenter Presenter { get; set; }

        IShowDownloadItemsPresenter ShowDownloadItemsPresenter { get; }

        ISetTransSortPresenter SetTransSortPresenter { get; set; }

        /// <summary>
        /// Records TransSort as the current step before the view opens, so a resume returns to this
        /// screen. If no step has been saved yet, nothing is recorded.
        /// </summary>
        void Start();

        /// <summary>
        /// A positive sysId adds a shop limited to that platform; zero or a negative value opens
        /// the general add-shop flow.
        /// </summary>
        bool AddNewShop(int sysId);

        /// <summary>
        /// Adds a transfer record for the MoGujie platform and then points every stored transfer
        /// record at the chosen shop; the success flag and ids returned are not used. The sort
        /// screen opens only after every record is updated.
        /// </summary>
        void OnNext(int shopId);

        void OnBeforeStep();
    }
}
