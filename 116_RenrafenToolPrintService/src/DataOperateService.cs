/*
 * Forwards order, print template, data item and sender record operations to an injected
 * IDataOperateDao. Most methods pass their arguments and results through unchanged. A few add
 * guards first: template deletion skips non-positive ids and removes the background image file
 * before the database row, while the order update, lookup-by-ids and save methods return early on
 * empty input. The only state is the DAO reference set in the constructor, which every call that
 * reaches persistence uses.
 */
using System.Collections.Generic;
using Renrafen.Tool.Print.DbEntity;
using Renrafen.Tool.Print.IDao;
using Renrafen.Tool.Print.IService;
using Renrafen.ToolBox.Common;
using System;
namespace Renrafen.Tool.Print.Service
{
    public class DataOperateService : IDataOperateService, IServiceBase
    {
        /// <summary>
        /// Assigned once in the constructor and never reassigned, so this instance stays bound to
        /// one DAO for its lifetime.
        /// </summary>
        private IDataOperateDao _dataOperateDao;

        public DataOperateService(IDataOperateDao dataOperateDao)
        {
            _dataOperateDao = dataOperateDao;
        }

        /// <summary>
        /// Passes the state filter through; the parameterless GetDyOrderList below calls a separate
        /// DAO method.
        /// </summary>
        public IList<Dy_order> GetDyorderList(int state)
        {
            return _dataOperateDao.GetDyorderList(state);
        }

        public IList<Dy_order> GetDyOrderList()
        {
            return _dataOperateDao.GetDyOrderList();
        }

        public Dy_order GetDyorder(int Id)
        {
            return _dataOperateDao.GetDyorder(Id);
        }

        public void InsertDyorderList(IList<Dy_order> DyorderList)
        {
            _dataOperateDao.InsertDyorderList(DyorderList);
        }

        public void DeleteItems(int itemid)
        {
            _dataOperateDao.DeleteItems(itemid);
        }

        public int InsertTemplate(Dy_Template template)
        {
            return _dataOperateDao.InsertTemplate(template);
        }

        public Dy_Template GetTemplate(int id)
        {
            return _dataOperateDao.GetTemplate(id);
        }

        public void DeleteTempToTId(int id, string backImgUrl)
        {
            // A non-positive id returns before anything is touched, so neither the image file nor
            // the template row is deleted.
            if (id <= 0)
            {
                return;
            }
            // File.Exists returns false for a null, empty or missing path, so deletion is simply
            // skipped in those cases. The file goes first, so an exception from File.Delete leaves
            // the template row in place.
            if (System.IO.File.Exists(backImgUrl))
            {
                System.IO.File.Delete(backImgUrl);
            }
            _dataOperateDao.DeleteTempToTeId(id);
        }

        public void InsertDyorder(Dy_order Dyorder)
        {
            _dataOperateDao.InsertDyorder(Dyorder);
        }

        public void UpdateTemplate(Dy_Template template)
        {
            _dataOperateDao.UpdateTemplate(template);
        }

        public IList<Dy_order> SelectDyorderList(string searchWord, int state, string time)
        {
            return _dataOperateDao.SelectDyorderList(searchWord, state, time);
        }

        public void UpdateOrderInfo(Dy_order dyOrder)
        {
            // A null order is ignored rather than passed to UpdateOrder.
            if (dyOrder == null)
            {
                return;
            }
            _dataOperateDao.UpdateOrder(dyOrder);
        }

        public IList<Dy_order> GetDyOrderInfoList(IList<int> orderIdList)
        {
            IList<Dy_order> list = new List<Dy_order>();
            // An empty id list returns the new empty list without a DAO call. A non-empty list
            // goes to the id-taking GetDyOrderList overload, whose result is returned as is.
            if (orderIdList.Count <= 0)
                return list;
            return _dataOperateDao.GetDyOrderList(orderIdList);
        }

        public void SaveChange(IList<Dy_order> dyOrderList)
        {
            // Both null and empty lists end here, so SaveChange is only called with at least one
            // order.
            if (dyOrderList == null || dyOrderList.Count <= 0)
            {
                return;
            }
            _dataOperateDao.SaveChange(dyOrderList);
        }

        /// <summary>
        /// 获取所有模板对象
        /// </summary>
        /// <returns>模板集合</returns>
        public IList<Dy_Template> GetTemplateList()
        {
            return _dataOperateDao.GetTemplateList();
        }

        public void InsertDataItemList(IList<Dy_dataItem> dataItemList)
        {
            _dataOperateDao.InsertDataItemList(dataItemList);
        }

        /// <summary>
        /// Hands over templateId separately from the items; how it relates to each item's own data
        /// is left to the DAO.
        /// </summary>
        public void UpdateDataItemList(int templateId, IList<Dy_dataItem> dataItemList)
        {
            _dataOperateDao.UpdateDataItemList(templateId, dataItemList);
        }

        public IList<Dy_dataItem> GetDataItemListByTemplateId(int templateId)
        {
            return _dataOperateDao.GetDataItemListByTemplateId(templateId);
        }


        /// <summary>
        /// 数据汇总
        /// </summary>
        public void SumOrder(out string errStr)
        {
            // errStr is passed straight through, so its value after return is whatever the DAO
            // assigned.
            _dataOperateDao.SumOrder(out errStr);
        }

        /// <summary>
        /// 通过Id获取Dy_receiver
        /// </summary>
        /// <returns>匹配的发件人对象</returns>
        public Dy_receiver GetDySenderById(int id)
        {
            return _dataOperateDao.GetDySenderById(id);
        }

        /// <summary>
        /// 根据Id删除发件人
        /// </summary>
        public void DeleteDySenderById(int id)
        {
            _dataOperateDao.DeleteDySenderById(id);
        }

        public void DeleteAllDySender()
        {
            _dataOperateDao.DeleteAllDySender();
        }

        /// <summary>
        /// 插入发件人
        /// </summary>
        public void InsertDySender(Dy_receiver dySender)
        {
            _dataOperateDao.InsertDySender(dySender);
        }

        /// <summary>
        /// 获取发件人列表
        /// </summary>
        public IList<Dy_receiver> GetDyReceiverList()
        {
            return _dataOperateDao.GetDyReceiverList();
        }

        public void UpdateDySender(Dy_receiver dySender)
        {
            _dataOperateDao.UpdateDySender(dySender);
        }

        public void UpdateDySenderIsDefalut(Dy_receiver dySender)
        {
            _dataOperateDao.UpdateDySenderIsDefalut(dySender);
        }

        /// <summary>
        /// 更新订单是否已NH导入
        /// </summary>
        public void UpdateDyOrderAddState(bool state)
        {
            // Only the flag value is passed, with no order ids.
            _dataOperateDao.UpdateAddState(state);
        }
    }
}
