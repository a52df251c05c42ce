/*
 * Declares data access for Sp_waitDownloadItem rows, addressed by the entity itself, by an online
 * key string or by a user name. Adds come in single, add-or-update and list forms.
 * GetUnDownLoadList and UpdateByUserName pair a user name with an int download state.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IDao
{
    /// <summary>
    /// 等待淘到家的Dao
    /// </summary>
    public interface ISpWaitDownloadItemDao : ICommonDaoBase
    {
        /// <summary>
        /// 添加待下载的宝贝
        /// </summary>
        /// <param name="downloadItem"></param>
        /// <returns></returns>
        void Add(Sp_waitDownloadItem downloadItem);

        /// <summary>
        /// 添加待下载的宝贝（如果存在，更新）
        /// </summary>
        /// <param name="downloadItem"></param>
        /// <returns></returns>
        void AddOrUpdate(Sp_waitDownloadItem downloadItem);

        void Delete(string onlineKey);

        /// <summary>
        /// List form of Delete, taking the same online key strings; the parameter name differs only
        /// in letter case.
        /// </summary>
        void DeleteSpWaitDownLoadItems(IList<string> onlinekeys);

        IList<Sp_waitDownloadItem> GetList(string renrafenUserName);
        /// <summary>
        /// 判断某宝贝是否在等待下载淘到家的宝贝列表中
        /// </summary>
        /// <param name="onlinekey"></param>
        /// <returns>true/false在/不在</returns>
        bool GetHasWaitDownLoad(string onlinekey);
        /// <summary>
        /// 兼容2.3版本数据库的等待下载列表
        /// </summary>
        /// <returns></returns>
        void DeleteAll();

        /// <summary>
        /// Returns an IList of the same entity type it receives, so callers read the result from
        /// the return value rather than from the argument.
        /// </summary>
        IList<Sp_waitDownloadItem> AddList(IList<Sp_waitDownloadItem> downloadItemList);

        IList<Sp_waitDownloadItem> GetUnDownLoadList(string renrafenUserName, int downloadState);

        void Update(Sp_waitDownloadItem downloadItem);

        void UpdateByUserName(string renrafenUserName, int downloadstate);

        /// <summary>
        /// 真正的删除
        /// </summary>
        /// <param name="onlineKey"></param>
        /// <returns></returns>
        void RealDetele(string onlineKey);
    }
}
