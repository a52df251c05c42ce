using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IDao
{
    /// <summary>
    /// 上传到有赞的数据访问接口
    /// </summary>
    public interface IQuaveZaUploadResultDao : IDaoBase
    {
        /// <summary>
        /// 获取待上传的商品
        /// </summary>
        IList<Sp_item> GetSpItemList();

        /// <summary>
        /// 新增上传任务明细
        /// </summary>
        void InsertUploadTaskDetail(IList<UploadTaskDetail> uploadTaskDetailList);

        /// <summary>
        /// 当前用户的有赞上传任务明细
        /// </summary>
        IList<UploadTaskDetail> GetUploadTaskDetailList();

        /// <summary>
        /// 根据商品Id查询商品
        /// </summary>
        Sp_item GetSpItemById(int itemId);

        /// <summary>
        /// 根据商品Id查询图片
        /// </summary>
        IList<Sp_pictures> GetSpPictruesList(int itemId);

        /// <summary>
        /// 根据商品Id查询销售属性
        /// </summary>
        IList<Sp_sellProperty> GetSpSellProList(int itemId);

        /// <summary>
        /// 更新上传任务明细
        /// </summary>
        void UpdateUploadTaskDetail(UploadTaskDetail uploadTaskDetail);

        /// <summary>
        /// 按名称和状态搜索上传任务明细
        /// </summary>
        IList<UploadTaskDetail> GetAllUploadTaskDetailList(string serchName, int state);

        /// <summary>
        /// 所有上传任务明细
        /// </summary>
        IList<UploadTaskDetail> GetAllUploadTaskDetailList();

        /// <summary>
        /// 未上传成功的任务明细
        /// </summary>
        IList<UploadTaskDetail> GetMoveTaskDetailList();

        /// <summary>
        /// 一组任务明细中未上传成功的
        /// </summary>
        IList<UploadTaskDetail> GetMoveTaskDetailList(List<int> itemIdList);

        /// <summary>
        /// 商品描述
        /// </summary>
        Sp_itemContent GetSpItemContent(int itemId);

        /// <summary>
        /// 商品的系统分类
        /// </summary>
        Sp_sysSort GetSpSysSort(int itemId);

        /// <summary>
        /// 转换记录（按目标商品）
        /// </summary>
        Sp_transferRecord GetTransferRecord(int targetItemId);
    }
}
