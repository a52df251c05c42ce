/*
 * Upload contract: InsertUploadTaskDetail builds task rows, either with no input or from a
 * per-item, per-shop-item handling map. GetAllUploadTaskDetailList reads the rows, optionally
 * filtered by name and state, and UpdateUploadTaskDetail writes one back.
 */
using System.Collections.Generic;
using Renrafen.Tool.QuaveZa.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IPresenter
{
    /// <summary>
    /// 上传到有赞及上传结果
    /// </summary>
    public interface IQuaveZaUploadResultPresenter : IPresenterBase
    {
        /// <summary>
        /// 搬图片后上传未成功的商品
        /// </summary>
        void Start();

        void InsertUploadTaskDetail();

        /// <summary>
        /// The map has the same type as the one IQuaveZaCheckItemResultPresenter.NextStep receives:
        /// item id, then an int key, then a handling string.
        /// </summary>
        void InsertUploadTaskDetail(Dictionary<int, Dictionary<int, string>> chkItemResultList);

        IList<UploadTaskDetail> GetAllUploadTaskDetailList(string serchName, int state);

        IList<UploadTaskDetail> GetAllUploadTaskDetailList();

        void UpdateUploadTaskDetail(UploadTaskDetail uploadTaskDetail);

        void OnRestart();

        /// <summary>
        /// 显示上传结果
        /// </summary>
        void ResultStart();

        /// <summary>
        /// 只为这些任务明细搬图片
        /// </summary>
        void NewStart(List<int> itemIdList, bool isCloseFlag);
    }
}
