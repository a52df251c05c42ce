/*
 * Declares the business-layer counterpart of IDataOperateDao for waybills, templates, template
 * data items and senders. Most members repeat the DAO's signatures. UpdateOrderInfo,
 * UpdateDyOrderAddState and DeleteTempToTId stand where the DAO has UpdateOrder, UpdateAddState
 * and DeleteTempToTeId. Only the template deletion adds a parameter, the background image URL.
 */
using System.Collections.Generic;
using Renrafen.Tool.Print.DbEntity;

namespace Renrafen.Tool.Print.IService
{
    /// <summary>
    /// 运单、运单模板、模板参数和发件人的业务操作
    /// </summary>
    public interface IDataOperateService
    {
        Dy_order GetDyorder(int Id);

        /// <summary>
        /// GetDyorderList takes a state filter, while the parameterless GetDyOrderList overload
        /// returns every waybill.
        /// </summary>
        IList<Dy_order> GetDyorderList(int state);

        IList<Dy_order> GetDyOrderList();

        /// <summary>
        /// 根据Id集合获取运单信息
        /// </summary>
        IList<Dy_order> GetDyOrderInfoList(IList<int> orderIdList);

        void InsertDyorderList(IList<Dy_order> DyorderList);

        void InsertDyorder(Dy_order Dyorder);

        void DeleteItems(int itemid);

        void UpdateOrderInfo(Dy_order dyOrder);

        /// <summary>
        /// SaveChange takes a list of changed waybills for one batch call; UpdateOrderInfo takes
        /// one.
        /// </summary>
        void SaveChange(IList<Dy_order> dyOrderList);

        IList<Dy_order> SelectDyorderList(string searchWord, int state, string time);

        /// <summary>
        /// errStr is an out parameter, so it is always assigned whenever the method returns
        /// normally.
        /// </summary>
        void SumOrder(out string errStr);

        /// <summary>
        /// 更新运单的AddState
        /// </summary>
        void UpdateDyOrderAddState(bool state);

        int InsertTemplate(Dy_Template template);

        Dy_Template GetTemplate(int id);

        IList<Dy_Template> GetTemplateList();

        void UpdateTemplate(Dy_Template template);

        /// <summary>
        /// 删除模板和它的背景图片
        /// </summary>
        void DeleteTempToTId(int id, string backImgUrl);

        void InsertDataItemList(IList<Dy_dataItem> dataItemList);

        /// <summary>
        /// Data items are updated and read by template id.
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
