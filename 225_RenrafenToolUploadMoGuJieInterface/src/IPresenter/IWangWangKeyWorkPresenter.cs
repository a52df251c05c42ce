/*
 * Presenter for user setting data keyed by a sysId and typeId pair. GetUserSetDataList reads the
 * entries for one pair, and DeleteUserSetData removes the entries for a pair. SaveUserSetDataList
 * stores a list and takes no pair, only the UserSetData entries themselves.
 */
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.IPresenter
{
    /// <summary>
    /// WangWangKeyWorkPresenter 的接口（成员取自实现类）
    /// </summary>
    public interface IWangWangKeyWorkPresenter : IPresenterBase
    {
        IList<UserSetData> GetUserSetDataList(int sysId, int typeId);

        void SaveUserSetDataList(IList<UserSetData> userSetDataList);

        /// <summary>
        /// 删除用户配置数据
        /// </summary>
        void DeleteUserSetData(int sysId, int typeId);
    }
}
