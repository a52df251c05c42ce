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
    /// BatchEditPropertyService 的接口（成员取自实现类）
    /// </summary>
    public interface IBatchEditPropertyService : IServiceBase
    {
        /// <summary>
        /// Groups items by system category, one entry per category id holding all its item ids;
        /// returns null when no category rows are found.
        /// </summary>
        IList<Property_ListMogujieViewEntity> GetSourceViewEntityList(IList<int> itemIdList);

        IList<string> GetItemNames(IList<int> itemIdList);

        void OnSaveChange(PropertyMogujieViewEntity viewEntity);
    }
}
