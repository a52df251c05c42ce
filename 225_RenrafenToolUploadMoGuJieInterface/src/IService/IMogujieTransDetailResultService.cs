using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.IService
{
    /// <summary>
    /// MogujieTransDetailResultService 的接口（成员取自实现类）
    /// </summary>
    public interface IMogujieTransDetailResultService : IServiceBase
    {
        IList<Sp_item> GetSpItemList();

        void OnDeleteItem(int id);

        /// <summary>
        /// The integrity filter is handed to the data layer unchanged.
        /// </summary>
        IList<Sp_item> GetSpitem(string searchName, int integrity);

        IList<Sp_item> GetSpitem(string searchName);
    }
}
