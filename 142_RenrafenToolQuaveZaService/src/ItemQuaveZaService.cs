/*
 * Passes product editing calls straight through to the injected DAO, with no checks or
 * transformations of its own. The calls cover the stored item, its pictures, sale properties,
 * transfer record, system category and description. Validation, null handling and any transaction
 * behaviour come entirely from the DAO implementation, so callers should not expect this layer to
 * catch bad ids or empty lists.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.IDao;
using Renrafen.Tool.QuaveZa.IService;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.Service
{
    /// <summary>
    /// 有赞商品编辑的服务
    /// </summary>
    public class ItemQuaveZaService : IItemQuaveZaService, IServiceBase
    {
        /// <summary>
        /// Set once by the constructor. Every method relies on it being non-null, because none
        /// checks it before calling through.
        /// </summary>
        private IItemQuaveZaDao _itemQuaveZaDao;

        public ItemQuaveZaService(IItemQuaveZaDao itemQuaveZaDao)
        {
            _itemQuaveZaDao = itemQuaveZaDao;
        }

        public IList<Sp_item> GetSpItemList()
        {
            return _itemQuaveZaDao.GetSpItemList();
        }

        public Sp_item GetSpItem(int itemId)
        {
            return _itemQuaveZaDao.GetSpItem(itemId);
        }

        public IList<Sp_pictures> GetSppicturesList(int itemId)
        {
            return _itemQuaveZaDao.GetSppicturesList(itemId);
        }

        public IList<Sp_sellProperty> GetSpsellPropertyList(int itemId)
        {
            return _itemQuaveZaDao.GetSpsellPropertyList(itemId);
        }

        public void UpdateSpItem(Sp_item spitem)
        {
            _itemQuaveZaDao.UpdateSpItem(spitem);
        }

        /// <summary>
        /// 用这组图片替换商品的全部图片
        /// </summary>
        public void UpdateSppictures(IList<Sp_pictures> spPictures, int itemId)
        {
            // The item id is passed separately from the list, so the DAO knows the target item
            // even when the list is empty.
            _itemQuaveZaDao.UpdateSpPictures(spPictures, itemId);
        }

        public void UpdateSpsellProperty(Sp_sellProperty spsellProperty)
        {
            _itemQuaveZaDao.UpdateSpsellProperty(spsellProperty);
        }

        public void DeleteSpsellProperty(Sp_sellProperty spsellProperty)
        {
            _itemQuaveZaDao.DeleteSpsellProperty(spsellProperty);
        }

        /// <summary>
        /// Unlike DeleteSpsellProperty, which takes a single property entity, this takes only an
        /// item id.
        /// </summary>
        public void DeleteSpSellProInfoToItemId(int itemId)
        {
            _itemQuaveZaDao.DeleteSpSellProInfoToItemId(itemId);
        }

        public void InsertSpsellProperty(Sp_sellProperty spsellProperty)
        {
            _itemQuaveZaDao.InsertSpsellProperty(spsellProperty);
        }

        public Sp_transferRecord GetSptransferRecord(int itemId)
        {
            return _itemQuaveZaDao.GetSptransferRecord(itemId);
        }

        public IList<Sp_transferRecord> GetSptransferRecordList()
        {
            return _itemQuaveZaDao.GetSptransferRecordList();
        }

        public void UpdateSptransferRecord(Sp_transferRecord trans)
        {
            _itemQuaveZaDao.UpdateSptransferRecord(trans);
        }

        /// <summary>
        /// 清除转换记录对应的商品及其关联信息
        /// </summary>
        public void ClearTransInfo()
        {
            // Takes no argument, so which records are affected is decided entirely by the DAO.
            _itemQuaveZaDao.ClearTransInfo();
        }

        /// <summary>
        /// Reads the system category by item id like the other getters. UpdateSysSort writes the
        /// entity back.
        /// </summary>
        public Sp_sysSort getSysSort(int itemId)
        {
            return _itemQuaveZaDao.getSysSort(itemId);
        }

        public void UpdateSysSort(Sp_sysSort sysSort)
        {
            _itemQuaveZaDao.UpdateSysSort(sysSort);
        }

        public Sp_itemContent GetSpitemContent(int itemId)
        {
            return _itemQuaveZaDao.GetSpitemContent(itemId);
        }

        public void UpdateSpitemContent(Sp_itemContent itemContent)
        {
            _itemQuaveZaDao.UpdateSpitemContent(itemContent);
        }
    }
}
