using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IService
{
    /// <summary>
    /// Queue of items waiting to be downloaded, keyed by OnlineKey and grouped by user name; Delete
    /// only changes DownloadState, while RealDetele removes the row.
    /// </summary>
    public interface ISpWaitDownloadItemService : ICommonServiceBase
    {
        #region 方法

        /// <summary>
        /// 增加一条记录
        /// </summary>
        /// <param name="downloadItem"></param>
        void Add(Sp_waitDownloadItem downloadItem);

        /// <summary>
        /// 增加一条记录，若存在重复的则更新之
        /// </summary>
        /// <param name="downloadItem"></param>
        void AddOrUpdate(Sp_waitDownloadItem downloadItem);

        /// <summary>
        /// 增加一个集合的商品,若存在重复的则保留之前下载的结果
        /// </summary>
        /// <param name="downloadItemList"></param>
        IList<Sp_waitDownloadItem> AddList(IList<Sp_waitDownloadItem> downloadItemList);

        /// <summary>
        /// 根据OnlineKey删除本地数据库商品数据
        /// </summary>
        /// <param name="onlineKey"></param>
        void RealDetele(string onlineKey);

        /// <summary>
        /// 原来的删除方法改为修改商品的DownloadState
        /// </summary>
        /// <param name="onlineKey"></param>
        void Delete(string onlineKey);

        /// <summary>
        /// 将商品集合的DownloadState修改为-1
        /// </summary>
        /// <param name="onlinekeys"></param>
        void DeleteDownloadItems(IList<string> onlinekeys);

        /// <summary>
        /// 根据用户名获取下载商品集合
        /// </summary>
        /// <param name="renrafenUserName"></param>
        /// <returns></returns>
        IList<Sp_waitDownloadItem> GetList(string renrafenUserName);

        /// <summary>
        /// 根据用户名和 下载状态值获取未下载的数据
        /// </summary>
        /// <param name="renrafenUserName"></param>
        /// <param name="downloadState"></param>
        /// <returns></returns>
        IList<Sp_waitDownloadItem> GetUnDownLoadList(string renrafenUserName, int downloadState);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="downloadItem"></param>
        void Update(Sp_waitDownloadItem downloadItem);

        /// <summary>
        /// 根据用户名将该用户下的全部数据修改下载状态值
        /// </summary>
        /// <param name="renrafenUserName"></param>
        /// <param name="downloadstate"></param>
        void UpdateByUserName(string renrafenUserName, int downloadstate);

        /// <summary>
        /// Tells whether an item with this online key is still in the wait-download queue.
        /// </summary>
        bool GetHasWaitDownLoad(string onlinekey);

        /// <summary>
        /// 删除所有数据
        /// </summary>
        void DeleteAll();
        #endregion
    }
}
