/*
 * Registers its form DAO with the base service and forwards the item and shop-sort lookups, both
 * keyed by item id, straight to it.
 */
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.Tool.ComModule.Item.IDao;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Item.Service
{
    internal class ItemFormService : CommonBaseService, IItemFormService
    {
        IItemFormDao _dao;
        public ItemFormService(IItemFormDao dao)
            : base()
        {
            this._dao = dao;
            RegisterDao(this._dao);
        }

        #region IItemFormService 成员

        /// <summary>
        /// 获取相关商品实体
        /// </summary>
        /// <param name="itemId">宝贝的编号</param>
        /// <returns></returns>
        public Sp_item GetSpItem(int itemId) {
            return this._dao.GetSpItem(itemId);
        }

        /// <summary>
        /// 获取商品所在店铺的类别信息
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_sysSort GetSysSrotId(int itemId) {
            // Returns the whole Sp_sysSort entity read by the DAO, not just an id.
            return this._dao.GetSysSrotId(itemId);
        }

        #endregion
    }
}
