/*
 * Declares a shared service spanning transfer setup, operation history, pictures and per-item
 * data. AddTransferRecord reports two results through out parameters. Several members come in
 * get/update pairs keyed by an int item id, such as pictures, properties and item content.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IService
{
    /// <summary>
    /// 公共Service接口
    /// </summary>
    public interface ICommonService : ICommonServiceBase
    {
        #region 转换成ezg tool

        /// <summary>
        /// 设置转换类目
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="shopId"></param>
        /// <param name="sameSysIdWithTarget"></param>
        /// <param name="itemIdList"></param>
        void AddTransferRecord(int sysId, int shopId, out bool sameSysIdWithTarget, out List<int> itemIdList);

        /// <summary>
        /// 判断选择的商品是否全部已经绑定类目，并且所绑定的系统与目标系统相同
        /// </summary>
        /// <returns>true:表示已经绑定</returns>
        bool AllItemIsSameSys();

        /// <summary>
        /// 更新插入系统属性
        /// </summary>
        /// <param name="itemIdList"></param>
        void UpdateContent(List<int> itemIdList);

        /// <summary>
        /// Takes a user name string and returns LinkInfo entries; compare
        /// IExportCompletePresenter.GetLinkInfos, which takes no arguments.
        /// </summary>
        List<LinkInfo> GetLinkInfos(string renrafenUserName);

        #endregion

        #region 操作历史纪录

        /// <summary>
        /// 获取相关无线详细信息
        /// </summary>
        /// <returns></returns>
        List<string> GetAllItemWirelessInfo();

        /// <summary>
        /// Takes an OperationData, the same type that IOperateService.GetLastStep returns.
        /// </summary>
        void InserntHistoryDataAndSendMsg(OperationData lastStep);

        IList<Historydata> GetAllHistoryData();

        void ClearHistoryData();

        #endregion

        #region 图片操作

        IList<Sp_pictures> GetAllSppictures();

        void UpdateSppictures(Sp_pictures sppictures);

        #endregion

        #region 编码处理

        /// <summary>
        /// Scoped by sysId, whereas InsertSpTransferRecordList takes a ready List of
        /// Sp_transferRecord.
        /// </summary>
        void ClearSpTransferRecordListBySysId(int sysId);

        void InsertSpTransferRecordList(List<Sp_transferRecord> list);

        void UpdateSpItemCode(List<int> itemIdList);

        string GetItemPropertyNameList(int itemId);

        IList<Sp_item> GetAllSpitem();

        /// <summary>
        /// Parameterless; InsertAllSppictures below takes a complete IList of Sp_pictures, the same
        /// type that GetAllSppictures returns.
        /// </summary>
        void DeleteAllSppictures();

        void InsertAllSppictures(IList<Sp_pictures> sppicturesList);

        IList<Sp_pictures> GetSpPicLstById(int itemId);

        /// <summary>
        /// List counterpart to GetSpPicLstById, taking the same Sp_pictures type back.
        /// </summary>
        void UpdateSpPicturesBySpPicLst(IList<Sp_pictures> spPicLst);

        /// <summary>
        /// 获取指定系统属性
        /// </summary>
        IList<Sp_property> GetSpProLstById(int itemId);

        void UpdateSpProBySpPropertyLst(IList<Sp_property> spProLst);

        Sp_itemContent GetSpItemContentById(int itemId);

        void UpdateSpItemContent(Sp_itemContent spItemContent);

        /// <summary>
        /// Returns one Sp_sysSort for an int item id, the same shape as
        /// ITransAlibabaDao.GetSourceProductSort.
        /// </summary>
        Sp_sysSort GetSpSyssortByItemId(int itemId);

        #endregion
    }
}
