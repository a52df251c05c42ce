/*
 * Declares presenter-level data operations for waybills, templates, template data items and
 * senders. They mirror the service and DAO members, with some renamed, such as UpdateDyOrderInfo,
 * BatchSaveChange and UpdateImpAddStateDyOrder. The batch-edit and print presenters reach this
 * interface through their DataOperatePresenter property.
 */
using System.Collections.Generic;
using Renrafen.Tool.Print.DbEntity;

namespace Renrafen.Tool.Print.IPresenter
{
    /// <summary>
    /// 数据操作Presenter：运单、运单模板、模板参数和发件人的增删改查
    /// </summary>
    public interface IDataOperatePresenter
    {
        Dy_order GetDyorder(int Id);

        /// <summary>
        /// 按状态获取运单（0：未打印；1：已打印）
        /// </summary>
        IList<Dy_order> GetDyorderList(int state);

        IList<Dy_order> GetDyOrderList();

        /// <summary>
        /// Takes a list of waybill ids and returns the full Dy_order records for them.
        /// </summary>
        IList<Dy_order> GetDyOrderInfoList(IList<int> orderIdList);

        void InsertDyorderList(IList<Dy_order> DyorderList);

        void InsertDyorder(Dy_order Dyorder);

        void DeleteItems(int itemid);

        void UpdateDyOrderInfo(Dy_order dyOrder);

        void BatchSaveChange(IList<Dy_order> dyOrderList);

        /// <summary>
        /// 按关键字、状态和时间查找运单
        /// </summary>
        IList<Dy_order> SelectDyorderList(string searchWord, int state, string selectTime);

        /// <summary>
        /// 汇总订单号相同的未打印运单，出错时errStr为错误信息
        /// </summary>
        void SumOrder(ref string errStr);

        void UpdateImpAddStateDyOrder(bool state);

        int InsertTemplate(Dy_Template template);

        Dy_Template GetTemplate(int id);

        IList<Dy_Template> GetTemplateList();

        void UpdateTemplate(Dy_Template template);

        /// <summary>
        /// Besides the template id, the caller passes the template's background image URL, matching
        /// the service's DeleteTempToTId.
        /// </summary>
        void DeleteTemplateToTid(int id, string backUrl);

        void InsertDataItemList(IList<Dy_dataItem> dataItemList);

        /// <summary>
        /// Data items are updated and read per template id, not one by one.
        /// </summary>
        void UpdateDataItemList(int templateId, IList<Dy_dataItem> dataItemList);

        IList<Dy_dataItem> GetDataItemListByTemplateId(int templateId);

        Dy_receiver GetDySenderById(int id);

        IList<Dy_receiver> GetDyReceiverList();

        void InsertDySender(Dy_receiver dySender);

        void UpdateDySender(Dy_receiver dySender);

        void UpdateDySenderIsDefalut(Dy_receiver dySender);

        void DeleteDySenderById(int id);

        void DeleteAllDySender();
    }
}
