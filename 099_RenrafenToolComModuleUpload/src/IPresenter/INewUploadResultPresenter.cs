using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.ViewEntity;

namespace Renrafen.Tool.ComModule.Upload.IPresenter
{
    public interface INewUploadResultPresenter:ICommonPresenterBase
    {
        /// <summary>
        /// 获取所有商品上传详细信息列表
        /// </summary>
        /// <param name="serchName"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        IList<Sp_uploadTaskDetail> GetAllUploadTaskDetailList(string serchName, int state);
        /// <summary>
        /// 获取所有商品上传详细信息列表
        /// </summary>
        /// <returns></returns>
        IList<Sp_uploadTaskDetail> GetAllUploadTaskDetailList();
        /// <summary>
        /// 获取上传任务详细列表
        /// </summary>
        /// <returns></returns>
        IList<NewUploadTaskDetail> GetUploadTaskDetailList();
        /// <summary>
        /// According ItemIdList table:Sp_pictures Get PicList
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        IList<Sp_pictures> GetSpPicListByItemId(IList<int> itemIdList);
        /// <summary>
        /// Insert UploadTaskDetail
        /// </summary>
        /// <param name="chkItemResultList"></param>
        void InsertUploadTaskDetail(Dictionary<int, Dictionary<int, string>> chkItemResultList);
        /// <summary>
        /// 查看宝贝
        /// </summary>
        /// <param name="itemId"></param>
        void OnViewItem(int itemId);
        /// <summary>
        /// 批量刷新请单条上传
        /// </summary>
        /// <param name="itemIdList"></param>
        void OnBatchRefresh(IList<int> itemIdList);

        /// <summary>
        /// 显示view
        /// </summary>
        void ShowView();
        /// <summary>
        /// 修改图片空间
        /// </summary>
        void EditPicSpace();
        /// <summary>
        /// The upload result screen this presenter drives.
        /// </summary>
        UserControl UploadView { get; }
        /// <summary>
        /// Reads picture-space usage for one shop, shown before pictures are uploaded.
        /// </summary>
        PicSpaceInfoViewEntity GetPicCategoryInfo(int shopId);
        /// <summary>
        /// Returns the ids of the items ticked in the result list.
        /// </summary>
        IList<int> GetSelectedItemIds();
        /// <summary>
        /// Asks a running upload to stop.
        /// </summary>
        void StopUpload();
        /// <summary>
        /// Starts uploading the queued task details.
        /// </summary>
        void StartUpload();
    }
}
