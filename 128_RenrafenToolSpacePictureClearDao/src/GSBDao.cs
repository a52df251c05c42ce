/*
 * Keeps one current history record and one current settings record in the tool's database through
 * the base session. Each save deletes every row matching the filter its getter uses, then inserts
 * one new row, so the getter reads back the latest save. The history values are stored in
 * Sp_itemContent's Content, Faultreason and Wirelessdesc columns.
 */
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SpacePictureClear.IDao;
using System;

namespace Renrafen.Tool.SpacePictureClear.Dao
{
    public class GSBDao : BaseDao, IMainSpacePictureClearDao, Renrafen.ToolBox.Common.IDaoBase
    {
        /// <summary>
        /// 获取历史操作信息
        /// </summary>
        public Sp_itemContent GetHistoryRecord()
        {
            Session session = Session;
            // Only rows whose faultReason is non-empty count as history, and the shop name is
            // written there.
            return session.GetFristEntityByWhere<Sp_itemContent>("faultReason!=''");
        }

        /// <summary>
        /// 保存操作记录（保存最新的操作信息）
        /// </summary>
        public void SaveHistoryRecord(string hRDirectoryInfo, string shopName, string lastTimeExeHr)
        {
            Session session = Session;
            // Removing earlier records first leaves GetHistoryRecord to find the row inserted
            // below.
            session.DeleteByWhere<Sp_itemContent>("faultReason!=''");

            Sp_itemContent spItemCont = new Sp_itemContent();
            spItemCont.Content = hRDirectoryInfo;
            spItemCont.Faultreason = shopName;
            spItemCont.Wirelessdesc = lastTimeExeHr;
            spItemCont.Modifydate = DateTime.Now;
            session.Insert(spItemCont);
        }

        /// <summary>
        /// 清空历史操作信息
        /// </summary>
        public void ClearHistoryRecord()
        {
            Session session = Session;
            session.DeleteByWhere<Sp_itemContent>("faultReason!=''");
        }

        /// <summary>
        /// 保存设置信息
        /// </summary>
        public bool SaveClearSet(string conditionsInfo)
        {
            Session session = Session;
            bool result = false;
            try
            {
                // An exception from the delete or insert is logged and returned as false instead
                // of being thrown.
                session.DeleteByWhere<Historydata>("itemname!=''");
                Historydata his = new Historydata();
                his.Itemname = conditionsInfo;
                his.Modifytime = DateTime.Now;
                session.Insert(his);
                result = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog("保存设置信息异常!" + ex);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Reads back the settings text from SaveClearSet, using the same non-empty itemname
        /// filter.
        /// </summary>
        public Historydata GetConditionsInfo()
        {
            Session session = Session;
            return session.GetFristEntityByWhere<Historydata>("itemname!=''");
        }
    }
}
