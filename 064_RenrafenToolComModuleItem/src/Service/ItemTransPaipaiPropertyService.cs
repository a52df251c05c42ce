/*
 * Passes reads and saves of an item's color and size sale property values straight to the item
 * dao, adding no logic of its own. Old color and size value lists are read by item id. The new
 * color and size lists are saved together for one item in a single dao call.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.IService;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.Tool.ComModule.Item.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.Item.IDao.Content;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity.QueryEntity;

namespace Renrafen.Tool.ComModule.Item.Service
{
    class ItemTransPaipaiPropertyService : CommonBaseService, IItemTransPaipaiPropertyService
    {
        /// <summary>
        /// Set once in the constructor; every public method delegates to it.
        /// </summary>
        private IItemPaipaiDao _dao;

        /// <summary>
        /// The dao is registered with the base service.
        /// </summary>
        public ItemTransPaipaiPropertyService(IItemPaipaiDao dao)
        {
            _dao = dao;
            RegisterDao(_dao);

        }

        public Sp_item GetSpItemById(int itemId)
        {
            return _dao.GetItem(itemId);
        }

        public string GetColorValueId(int itemId, string propertyValueName)
        {
            return _dao.GetColorValueId(itemId, propertyValueName);
        }

        public IList<Sp_customPropertyValue> GetOldSizePropList(int spItemId)
        {
            return _dao.GetOldSizePropList(spItemId);
        }

        public IList<Sp_customPropertyValue> GetOldProductColor(int itemId)
        {
            return _dao.GetOldProductColor(itemId);
        }

        /// <summary>
        /// Both new lists and the item id go to the dao in one call, so colors and sizes are saved
        /// together.
        /// </summary>
        public void SaveChangeProductSellProperty(IList<Sp_customPropertyValue> newColorEntityList, IList<Sp_customPropertyValue> newSizeEntityList, int spItemId)
        {
            _dao.SaveChangeProductSellProperty(newColorEntityList, newSizeEntityList, spItemId);
        }
    }
}
