/*
 * Export-page service that reads all video detail records and hands the user's selection to the
 * DAO to be inserted as history data. Both methods go through the CreateVideoDao property, which
 * gets the DAO from ObjectGetter on first use and caches it in the field.
 */
using System.Collections.Generic;
using Renrafen.Tool.CreateVideo.DbEntity;
using Renrafen.Tool.CreateVideo.IDao;
using Renrafen.Tool.CreateVideo.IService;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.Service
{
    /// <summary>
    /// 导出视频的服务类
    /// </summary>
    public class ExprotVideoService : IExprotVideoService
    {
        private ICreateVideoDao _createVideoDao;

        /// <summary>
        /// 工具编码
        /// </summary>
        public string ToolCode { get; set; }

        /// <summary>
        /// 创建视频模块Dao引用
        /// </summary>
        public ICreateVideoDao CreateVideoDao
        {
            get
            {
                if (_createVideoDao == null)
                {
                    // This runs only while the field is null, so later reads reuse the same
                    // instance.
                    _createVideoDao = ObjectGetter.GetDao<ICreateVideoDao>();
                }
                return _createVideoDao;
            }
        }
        
        /// <summary>
        /// 获取视频明细信息
        /// </summary>
        /// <returns>视频明细集合</returns>
        public IList<VideoDetails> GetAllVideoDetails()
        {
            return CreateVideoDao.GetVideoDetailsList();
        }

        /// <summary>
        /// 插入核销数据
        /// </summary>
        /// <param name="list">选择的数据</param>
        public void InsertHistoryDataByTransferList(IList<VideoDetails> list)
        {
            // The list is passed on as given, with no null or empty check in this service.
            CreateVideoDao.InsertHistoryDataByTransferList(list);
        }
    }
}
