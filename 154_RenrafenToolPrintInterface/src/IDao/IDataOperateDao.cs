/*
 * Declares data access for four record types: waybills (Dy_order), waybill templates
 * (Dy_Template), template data items (Dy_dataItem) and senders, which use the Dy_receiver type.
 * Reads return one record or a list, selected by id, state, an id list or search terms. Writes
 * cover insert, update, single delete and batch save. Data items are tied to a template through
 * its id, so template and data-item calls are used together.
 */
using System.Collections.Generic;
using Renrafen.Tool.Print.DbEntity;

namespace Renrafen.Tool.Print.IDao
{
    /// <summary>
    /// 运单、运单模板、模板参数和发件人的数据操作
    /// </summary>
    public interface IDataOperateDao
    {
        /// <summary>
        /// 获取运单信息
        /// </summary>
        Dy_order GetDyorder(int Id);

        /// <summary>
        /// 按状态获取运单信息集合
        /// </summary>
        IList<Dy_order> GetDyorderList(int state);

        /// <summary>
        /// 获取所有运单信息
        /// </summary>
        IList<Dy_order> GetDyOrderList();

        /// <summary>
        /// 根据Id集合获取运单信息
        /// </summary>
        IList<Dy_order> GetDyOrderList(IList<int> idList);

        /// <summary>
        /// The list and single inserts take the same Dy_order type.
        /// </summary>
        void InsertDyorderList(IList<Dy_order> DyorderList);

        void InsertDyorder(Dy_order Dyorder);

        void DeleteItems(int itemid);

        /// <summary>
        /// UpdateOrder writes a single waybill; SaveChange takes a whole list of changed waybills.
        /// </summary>
        void UpdateOrder(Dy_order dyOrder);

        void SaveChange(IList<Dy_order> dyOrderList);

        /// <summary>
        /// 根据关键字、状态和时间查找运单信息
        /// </summary>
        IList<Dy_order> SelectDyorderList(string searchWord, int state, string time);

        /// <summary>
        /// 汇总订单号相同的未打印运单
        /// </summary>
        void SumOrder(out string errStr);

        /// <summary>
        /// 批量修改运单的AddState
        /// </summary>
        void UpdateAddState(bool state);

        /// <summary>
        /// InsertTemplate is the only insert here that returns a value, an int.
        /// </summary>
        int InsertTemplate(Dy_Template template);

        Dy_Template GetTemplate(int id);

        IList<Dy_Template> GetTemplateList();

        void UpdateTemplate(Dy_Template template);

        void DeleteTempToTeId(int tempId);

        /// <summary>
        /// Data items are inserted as a list, then updated and read by template id.
        /// </summary>
        void InsertDataItemList(IList<Dy_dataItem> dataItemList);

        void UpdateDataItemList(int templateId, IList<Dy_dataItem> dataItemList);

        IList<Dy_dataItem> GetDataItemListByTemplateId(int templateId);

        /// <summary>
        /// Sender methods and GetDyReceiverList all work on Dy_receiver records.
        /// </summary>
        Dy_receiver GetDySenderById(int id);

        IList<Dy_receiver> GetDyReceiverList();

        void InsertDySender(Dy_receiver dySender);

        void UpdateDySender(Dy_receiver dySender);

        /// <summary>
        /// UpdateDySenderIsDefalut takes a whole Dy_receiver rather than just an id.
        /// </summary>
        void UpdateDySenderIsDefalut(Dy_receiver dySender);

        void DeleteDySenderById(int id);

        void DeleteAllDySender();
    }
}
