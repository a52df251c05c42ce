/*
 * Gives the conversion flow read access to source products, along with their content, pictures,
 * sale properties and system category, and saves the converted result. Every call is forwarded
 * unchanged to the injected DAO. Save receives the whole TransDetailViewInfo, so the DAO decides
 * what is persisted.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.IDao;
using Renrafen.Tool.QuaveZa.IService;
using Renrafen.Tool.QuaveZa.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.Service
{
    /// <summary>
    /// 其它货源商品转换为有赞商品的服务：读取来源商品，保存转换结果
    /// </summary>
    public class TransOtherToQuaveZaServer : ITransOtherToQuaveZaServer, IServiceBase
    {
        /// <summary>
        /// Constructor-injected and never reassigned. Each method calls it without a null check.
        /// </summary>
        private ITransOtherToQuaveZaDao _transOtherToQuaveZaDao;

        public TransOtherToQuaveZaServer(ITransOtherToQuaveZaDao transOtherToQuaveZaDao)
        {
            _transOtherToQuaveZaDao = transOtherToQuaveZaDao;
        }

        /// <summary>
        /// 获取当前用户要转换的商品
        /// </summary>
        public IList<Sp_item> GetSpItemList()
        {
            return _transOtherToQuaveZaDao.GetSpItemList();
        }

        /// <summary>
        /// 保存转换后的商品
        /// </summary>
        public void Save(TransDetailViewInfo viewInfo)
        {
            _transOtherToQuaveZaDao.Save(viewInfo);
        }

        /// <summary>
        /// All per-item lookups take only the item id and pass it on unchanged.
        /// </summary>
        public Sp_itemContent GetSpItemContentByItemId(int itemId)
        {
            return _transOtherToQuaveZaDao.GetSpItemContentByItemId(itemId);
        }

        public IList<Sp_pictures> GetSpPicturesList(int itemId)
        {
            return _transOtherToQuaveZaDao.GetSpPicturesList(itemId);
        }

        public IList<Sp_sellProperty> GetSellPropertyList(int itemId)
        {
            return _transOtherToQuaveZaDao.GetSellPropertyList(itemId);
        }

        public Sp_sysSort GetSysSortByItemId(int itemId)
        {
            return _transOtherToQuaveZaDao.GetSysSortByItemId(itemId);
        }
    }
}
