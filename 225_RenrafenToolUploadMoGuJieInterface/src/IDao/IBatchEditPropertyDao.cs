using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.Tool.UploadMoGuJie.IDao;
using System.Data.SqlClient;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.IDao
{
    /// <summary>
    /// BatchEditPropertyDao 的接口（成员取自实现类）
    /// </summary>
    public interface IBatchEditPropertyDao : IDaoBase
    {
        /// <summary>
        /// 查询宝贝列表
        /// </summary>
        /// <param name="itemIdList">是宝贝id列表</param>
        /// <returns>查到的宝贝实体列表</returns>
        IList<Sp_sysSort> GetSpSysSortList(IList<int> itemIdList);

        /// <summary>
        /// 查询宝贝名称列表
        /// </summary>
        /// <param name="itemIdList">宝贝id列表</param>
        /// <returns>宝贝名称列表</returns>
        IList<string> GetItemNames(IList<int> itemIdList);

        /// <summary>
        /// 保存宝贝属性
        /// </summary>
        /// <param name="itemId">宝贝id</param>
        /// <param name="viewEntityList">另类属性实体列表</param>
        void SaveSpProperty(int itemId, IList<PropertyValueMogujieViewEntity> viewEntityList);
    }
}
