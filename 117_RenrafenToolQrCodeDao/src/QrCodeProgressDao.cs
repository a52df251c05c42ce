/*
 * Lists the current user's item rows and inserts new QR code rows, each call using a fresh Session
 * from the base class.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QrCode.DbEntity;
using Renrafen.Tool.QrCode.IDao;

namespace Renrafen.Tool.QrCode.Dao
{
    public class QrCodeProgressDao : BaseDao, IQrCodeProgressDao, IDaoBase
    {
        #region IQrCodeProgressDao 成员

        /// <summary>
        /// 获取款式
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemList()
        {
            // Uses the same user-name filter as the code list, so items of other users are not
            // returned.
            return Session.GetEntityListByWhere<Sp_item>("sszgusername={0}", CurrentLoginUser.UserName);
        }

        /// <summary>
        /// 添加条码
        /// </summary>
        /// <param name="qrcode"></param>
        public void InsertQrcode(Sp_qrcode qrcode)
        {
            // Writes the entity as passed in, since this method sets none of its fields.
            Session.Insert<Sp_qrcode>(qrcode);
        }

        #endregion
    }
}
