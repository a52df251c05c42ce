/*
 * Each method passes its call straight to the injected item DAO and returns its result unchanged.
 * The calls cover listing QR-code records, deleting a QR-code record or an item record by id, and
 * emptying the QR-code table.
 */
using System.Collections.Generic;
using Renrafen.Tool.QrCode.DbEntity;
using Renrafen.Tool.QrCode.IDao;
using Renrafen.Tool.QrCode.IService;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QrCode.Service
{
    public class QrCodeItemServcie:IQrCodeItemServcie, IServiceBase
    {
        /// <summary>
        /// Set once in the constructor and used by every method below, so each call's behaviour
        /// comes entirely from the DAO implementation.
        /// </summary>
        private IQrCodeItemDao _qrCodeItemDao;

        
        public QrCodeItemServcie(IQrCodeItemDao qrCodeItemDao)
        {
            _qrCodeItemDao = qrCodeItemDao;
        }

        /// <summary>
        /// 获取推进器的二维码数据
        /// </summary>
        /// <returns></returns>
        public IList<Sp_qrcode> GetSpQrCodeList()
        {
            return _qrCodeItemDao.GetSpQrCodeList();
        }

        /// <summary>
        /// 根据id删除二维码信息
        /// </summary>
        /// <param name="id"></param>
        public void DeleteSpQrCodeById(int id)
        {
            _qrCodeItemDao.DeleteSpQrCodeById(id);
        }

        /// <summary>
        /// 根据id删除item信息
        /// </summary>
        /// <param name="itemid"></param>
        public void DeleteSpItemById(int itemid)
        {
            _qrCodeItemDao.DeleteSpItemById(itemid);
        }

        /// <summary>
        /// 清空sp_qrcode表
        /// </summary>
        public void ClearAllSpqrcode()
        {
            _qrCodeItemDao.ClearAllSpqrcode();
        }
    }
}
