/*
 * Reads and deletes QR code rows and deletes item rows through the base Session, limiting the list
 * and clear operations to the current login user's name.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QrCode.DbEntity;
using Renrafen.Tool.QrCode.IDao;

namespace Renrafen.Tool.QrCode.Dao
{
    public class QrCodeItemDao : BaseDao, IQrCodeItemDao, IDaoBase
    {
        #region IQrCodeItemDao 成员

        /// <summary>
        /// 查询当前用户的条码
        /// </summary>
        /// <returns></returns>
        public IList<Sp_qrcode> GetSpQrCodeList()
        {
            // Filters on the sszgusername column, so only the codes of the logged-in user are
            // returned.
            return Session.GetEntityListByWhere<Sp_qrcode>("sszgusername={0}",CurrentLoginUser.UserName);
        }

        /// <summary>
        /// 删除条码
        /// </summary>
        /// <param name="id"></param>
        public void DeleteSpQrCodeById(int id)
        {
            // Deletes by id alone, without the user-name filter that the list and clear methods
            // apply.
            Session.DeleteByWhere<Sp_qrcode>("id={0}", id);
        }

        /// <summary>
        /// 根据编号删除款式
        /// </summary>
        /// <param name="itemid"></param>
        public void DeleteSpItemById(int itemid)
        {
            Session.DeleteByWhere<Sp_item>("id={0}", itemid);
        }

        /// <summary>
        /// 清除当前用户的条码
        /// </summary>
        public void ClearAllSpqrcode()
        {
            // Removes all code rows whose sszgusername matches the current user, leaving other
            // users' rows.
            Session.DeleteByWhere<Sp_qrcode>("sszgusername={0}", CurrentLoginUser.UserName);
        }

        #endregion 
    }
}
