using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System.Collections.Generic;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.ToolBox.DbEntity;
using System.Text.RegularExpressions;
using System.Linq;
using System;

namespace Renrafen.Tool.UploadMoGuJie.IService
{
    /// <summary>
    /// MGJUploadResultService 的接口（成员取自实现类）
    /// </summary>
    public interface IMGJUploadResultService : IServiceBase
    {
        /// <summary>
        /// 获取sp商品
        /// </summary>
        /// <returns></returns>
        IList<Sp_item> GetSpItemList();

        /// <summary>
        /// 插入上传结果临时表
        /// </summary>
        /// <param name="UploadTaskDetailList"></param>
        void InsertUploadTaskDetail(IList<UploadTaskDetail> uploadTaskDetailList);

        /// <summary>
        /// 获取上传结果
        /// </summary>
        /// <returns></returns>
        IList<UploadTaskDetail> GetUploadTaskDetailList();

        /// <summary>
        /// 获取上传结果
        /// </summary>
        /// <returns></returns>
        IList<UploadTaskDetail> GetUploadTaskDetailList(List<int> itemIdList);

        /// <summary>
        /// 获取本地item
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_item GetSpItemById(int itemId);

        /// <summary>
        /// 根据itemid获取商品的最小类目
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_sysSort GetSpSysSortById(int itemId);

        /// <summary>
        /// 根据itemid获取商品属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_property> GetSpPropertyLstById(int itemId);

        /// <summary>
        /// 根据itemid获取图片
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_pictures> GetSpPictruesList(int itemId);

        /// <summary>
        /// 根据itemid获取sku
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_sellProperty> GetSpSellProList(int itemId);

        /// <summary>
        /// 新增商品到蘑菇街小店
        /// </summary>
        /// <param name="uploadDetailInfo">本地商品映射实体</param>
        /// <returns></returns>
        bool AddItem(UploadDetaiInfo uploadDetailInfo, out string msg, out string newItemId, out bool isFxgj);

        /// <summary>
        /// 修改商品到蘑菇街小店
        /// </summary>
        /// <param name="uploadDetailInfo">本地商品映射实体</param>
        /// <returns></returns>
        bool UpdateItem(UploadDetaiInfo uploadDetailInfo, out string msg, out string newItemId, string chkItemIdAndShopId);

        /// <summary>
        /// 更新上传临时表
        /// </summary>
        /// <param name="uploadTaskDetail"></param>
        void UpdateUploadTaskDetail(UploadTaskDetail uploadTaskDetail);

        /// <summary>
        /// 获取上传结果
        /// </summary>
        /// <param name="serchName">搜索值</param>
        /// <param name="state">上传状态</param>
        /// <returns></returns>
        IList<Sp_uploadTaskDetail> GetAllUploadTaskDetailList(string serchName, int state);

        IList<Sp_uploadTaskDetail> GetAllUploadTaskDetailList();

        /// <summary>
        /// 获取上传临时表
        /// </summary>
        /// <returns></returns>
        IList<UploadTaskDetail> GetMoveTaskDetailList();

        /// <summary>
        /// 获取上传临时表
        /// </summary>
        /// <returns></returns>
        IList<UploadTaskDetail> GetMoveTaskDetailList(List<int> itemIdList);
    }
}
