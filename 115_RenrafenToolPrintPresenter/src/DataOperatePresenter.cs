/*
 * Passes order, template, data-item and sender requests from the other presenters through to the
 * IDataOperateService supplied to the constructor. Most methods forward their arguments and
 * results unchanged. A few return early on empty or non-positive input, so the service is never
 * called in those cases. The class keeps no state other than the service reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.Print.IService;
using Renrafen.Tool.Print.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.Print.DbEntity;

namespace Renrafen.Tool.Print.Presenter
{
    public class DataOperatePresenter : IDataOperatePresenter
    {
        #region ×Ö¶Î
        /// <summary>
        /// Set once by the constructor; every method below reads it and none replaces it.
        /// </summary>
        private IDataOperateService _dataOperateService;
        #endregion

        /// <summary>
        /// »ñµÃ¹¹Ô캯Êý£¬´ÓÄÚ´æÖÐÕÒµ½IDataOperateServiceµÄÊµÀý£¬È»ºó½«µÃµ½µÄ¶ÔÏó¸³Öµµ½ÄÚ´æDataOperateService¶ÔÏóÉÏÒ²ÊÇ¶ÔÏó×¢È¡£
        /// </summary>
        /// <param name="dataOperateService"></param>
        public DataOperatePresenter(IDataOperateService dataOperateService)
        {
            // The service is stored as given, with no null check, so a null service fails only
            // when the first method uses it.
            _dataOperateService  =  dataOperateService;
            
        }
        #region »ñÈ¡dyorder--»ù±¾Êý¾Ý²Ù×÷
        /// <summary>
        /// ÕÒµ½·ûºÏ²éÑ¯Ìõ¼þµÄÊÕ¼þÏî£¬Ìí¼Óµ½ÊÕ¼þÏîÁÐ±íÖÐ
        /// </summary>
        /// <param name="state">2£¬Î´´òÓ¡Ê±£»3£¬ÒÑ´òÓ¡</param>
        /// <returns></returns>
        public IList<Dy_order> GetDyorderList(int state)
        {
            // The state value is passed to the service unchanged; this method neither checks nor
            // maps it.
            return _dataOperateService.GetDyorderList(state);
        }

        /// <summary>
        /// »ñµÃ³öµ¥ÐÅÏ¢ÁÐ±í
        /// </summary>
       public IList<Dy_order> GetDyOrderList()
       {
           return _dataOperateService.GetDyOrderList();
       }
        /// <summary>
        /// ÕÒµ½³öµ¥µÄÏêÏ¸ÐÅÏ¢
        /// </summary>
        /// <param name="Id">³öµ¥µÄÐò¾äid</param>
        /// <returns>ÕÒµ½µÄ³öµ¥¶ÔÏó</returns>
        public Dy_order GetDyorder(int Id)
        {
            // Returns whatever the service returns for the id; callers such as the edit presenter
            // check the result for null themselves.
            return _dataOperateService.GetDyorder (Id);
        }

        /// <summary>
        /// ÏòÊý¾Ý¿â²åÈëdyorder¶ÔÏóÁÐ±í
        /// </summary>
        /// <param name="DyorderList">dyorder¶ÔÏóµÄÁÐ±í</param>
        public void InsertDyorderList(IList<Dy_order> DyorderList)
        {
            // The whole list is forwarded in one call, with no check for null or empty.
            _dataOperateService.InsertDyorderList(DyorderList);
        }
        /// <summary>
        /// É¾³ýÏî
        /// </summary>
        /// <param name="itemid">dyorder¶ÔÏóµÄid</param>
        public void DeleteItems(int itemid)
        {
            _dataOperateService.DeleteItems(itemid);
        }
        #endregion

        #region »ñÈ¡template--»ù±¾Êý¾Ý²Ù×÷
        /// <summary>
        /// ²åÈýµ¥Ä£°åÐÅÏ¢
        /// </summary>
        /// <param name="template">Ä£°å£¬ÀïÃæ°üº¬÷也åÃû³Æ¼°ÃüÃû¹æÔò</param>
        /// <returns>·µ»ØÄ£°åIdÖµ</returns>
        public int InsertTemplate(Dy_Template template)
        {
            // Returns the id that the service reports for the inserted template.
            return _dataOperateService.InsertTemplate(template);
        }
        /// <summary>
        /// Í¨¹ýIdÖµ·µ»ØÄ£°å
        /// </summary>
        /// <param name="id">Ä£°åµÄIdÖµ</param>
        /// <returns>·µ»ØÄ£°å</returns>
        public Dy_Template GetTemplate(int id)
        {
            return _dataOperateService.GetTemplate(id);
        }
        /// <summary>
        /// É¾³ýÄ£°å£¬ÈôIdÊÇ³öµ¥µÄexpresstemplateidÖµ£¬Ôò¸ãModify³öµ¥£¬Ê¹³öµ¥¶ÔÏóÓµÓÐÒ»¸öÄ¬ÈÏÄ£°å
        /// </summary>
        /// <param name="id">ÒªÉ¾³ýÄ£°åµÄId</param>
        public void DeleteTemplateToTid(int id,string backUrl)
        {
            // Ids of zero or below return without reaching the service; positive ids are forwarded
            // together with backUrl.
            if (id <=0 )
            {
                return;
            }
            _dataOperateService.DeleteTempToTId(id,backUrl);
        }
        /// <summary>
        /// ²åÈë³öµ¥ÐÅÏ¢
        /// </summary>
        /// <param name="Dyorder">³öµ¥¶ÔÏó</param>
        public void InsertDyorder(Dy_order Dyorder)
        {
            _dataOperateService.InsertDyorder(Dyorder);
        }
        /// <summary>
        /// ¸üÐÂÄ£°å
        /// </summary>
        /// <param name="template">Ä£°å¶ÔÏó</param>
        public void UpdateTemplate(Dy_Template template)
        {
            _dataOperateService.UpdateTemplate(template);
        }
        #endregion

        #region ´ò°üÇ°Âß¼­´¦Àí²Ù×÷
        /// <summary>
        /// »ñµÃ³öµ¥ÐÅÏ¢ÁÐ±í
        /// </summary>
        /// <param name="orderIdList">³öµ¥ÐÅÏ¢IdÁÐ±í</param>
        /// <returns>·µ»Ø³öµ¥ÐÅÏ¢ÁÐ±í£¬ÈôÊÇÓÃ»§ÊäÈë²»·¨£¬Ôò²»·µ»Ø</returns>
        public IList<Dy_order> GetDyOrderInfoList(IList<int> orderIdList)
        {
            IList<Dy_order> dyOrderList = new List<Dy_order>();
            // orderIdList must not be null, because Count is read before any other use. An empty
            // list returns a new empty list without querying the service, which lets
            // StartPagePresenter.BatchModifyInfo stop early.
            if (orderIdList.Count <=0)
            {
                return dyOrderList;
            }
            // The empty list created above is replaced by the service result, so a non-empty input
            // returns exactly what the service gives.
            dyOrderList  =   _dataOperateService.GetDyOrderInfoList(orderIdList);
            return dyOrderList;
        }
        /// <summary>
        /// ±£´æ³öµ¥ÐÅÏ¢
        /// </summary>
        /// <param name="dyOrderList">³öµ¥ÐÅÏ¢ÁÐ±í</param>
        public void BatchSaveChange(IList<Dy_order> dyOrderList)
        {
            // A null or empty list is a no-op; only a non-empty list reaches SaveChange.
            if (null == dyOrderList || dyOrderList.Count <= 0)
            {
                return;
            }
            _dataOperateService.SaveChange(dyOrderList);
        }

        #endregion
        /// <summary>
        /// Forwards to the service for all templates, used to fill template choices in the edit
        /// dialogs.
        /// </summary>
        public  IList<Dy_Template> GetTemplateList()
        {
            return _dataOperateService.GetTemplateList();
        }


        /// <summary>
        /// »ñµÃÇå¿Õ²Ù×÷Ö®ºóµÄ³öµ¥ÐÅÏ¢ÁÐ±í
        /// </summary>
        /// <param name="searchWord">ËÑË÷×Ö¶Î</param>
        /// <param name="state">³öµ¥×´Ì¬</param>
        /// <param name="selectTime">Ê±¼ä×Ö¶Î</param>
        /// <returns>³öµ¥ÐÅÏ¢ÁÐ±í</returns>
        public IList<Dy_order> SelectDyorderList(string searchWord, int state, string selectTime)
        {
            // All three filters go to the service as given; any matching is done there.
            return _dataOperateService.SelectDyorderList(searchWord, state, selectTime);
        }

        /// <summary>
        /// ²åÈëÊý¾ÝÏîÁÐ±í
        /// </summary>
        /// <param name="dataItemList">Êý¾ÝÏîÁÐ±í</param>
        public void InsertDataItemList(IList<Dy_dataItem> dataItemList)
        {
            _dataOperateService.InsertDataItemList(dataItemList);
        }

        /// <summary>
        /// ¸üÐÂÊý¾ÝÐÅÏ¢
        /// </summary>
        /// <param name="dataItemList">Ä£°åÊý¾ÝÐÅÏ¢£¬¸üÐÂÊý¾Ý¿âÊý¾Ý£¬±£Ö¤ºÍÄ£°åϵͳÏîÈ«²¿Òì²½</param>
        public void UpdateDataItemList(int templateId, IList<Dy_dataItem> dataItemList)
        {
            // Forwards the template id together with the items; what it means to replace or merge
            // the items is decided by the service.
            _dataOperateService.UpdateDataItemList(templateId, dataItemList);
        }
        /// <summary>
        /// »ñµÃÊý¾ÝÏîÁÐ±í
        /// </summary>
        /// <param name="templateId">ceÄ£°åid</param>
        /// <returns>·µ»ØÊý¾ÝÏîÁÐ±í</returns>
        public IList<Dy_dataItem> GetDataItemListByTemplateId(int templateId)
        {
            return _dataOperateService.GetDataItemListByTemplateId(templateId);
        }

        /// <summary>
        /// ¸üÐÂÊý¾Ý¿âÏà¶ÔÓ¦³öµ¥µÄÐÅÏ¢
        /// </summary>
        /// <param name="dyOrder">³öµ¥ÊµÌå¶ÔÏó</param>
        public void UpdateDyOrderInfo(Dy_order dyOrder)
        {
            // Forwards the single edited order to the service's UpdateOrderInfo.
            _dataOperateService.UpdateOrderInfo(dyOrder);
        }

        public void SumOrder(ref string errStr)
        {
            // The service takes errStr as an out argument, so it must assign it, and any value the
            // caller passed in is overwritten.
            _dataOperateService.SumOrder(out errStr);
        }
        /// <summary>
        /// ²åÈë¿ìµÝ¹«Ë¾µÄÉ¨¼þÈËÐÅÏ¢
        /// </summary>
        public void InsertDySender(Dy_receiver dySender)
        {
            _dataOperateService.InsertDySender(dySender);
        }

        /// <summary>
        /// »ñµÃ¿ìµÝ¹«Ë¾µÄɨ¼þÈËÐÅÏ¢
        /// </summary>
        public IList<Dy_receiver> GetDyReceiverList()
        {
            // Forwards to the service's list of Dy_receiver entries, which the batch presenter
            // also reads through this method.
            return _dataOperateService.GetDyReceiverList();
        }
        /// <summary>
        /// »ñµÃ¿ìµÝ¹«Ë¾µÄɨ¼þÈËÐÅÏ¢
        /// </summary>
        public Dy_receiver GetDySenderById(int id)
        {
            return _dataOperateService.GetDySenderById(id);
        }
        /// <summary>
        /// É¾³ý¿ìµÝ¹«Ë¾µÄɨ¼þÈËÐÅÏ¢
        /// </summary>
        public void DeleteDySenderById(int id)
        {
            _dataOperateService.DeleteDySenderById(id);
        }
        /// <summary>
        /// É¾³ýËùÓÐ¿ìµÝ¹«Ë¾µÄɨ¼þÈËÐÅÏ¢
        /// </summary>
        public void DeleteAllDySender()
        {
            // Forwards without arguments; every sender entry the service holds is affected.
            _dataOperateService.DeleteAllDySender();
        }
        /// <summary>
        /// ¸üÐÂ¿ìµÝ¹«Ë¾µÄÉ¨¼þÈËÐÅÏ¢
        /// </summary>
        public void UpdateDySender(Dy_receiver dySender)
        {
            _dataOperateService.UpdateDySender(dySender);
        }
        /// <summary>
        /// ¸üÐÂ¿ìµÝ¹«Ë¾µÄÄ¬ÈÏÉ¨¼þÈË
        /// </summary>
        public void UpdateDySenderIsDefalut(Dy_receiver dySender)
        {
            // Passes the whole entry to the service, which applies the default flag.
            _dataOperateService.UpdateDySenderIsDefalut(dySender);
        }
        #region ÒÑµ³Àí new add
        public void UpdateImpAddStateDyOrder(bool state)
        {
            // Forwards the flag unchanged to UpdateDyOrderAddState.
            _dataOperateService.UpdateDyOrderAddState(state);
        }
        #endregion
    }
}
