#region

using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;

#endregion

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// Saves one discount value to every listing in a set of selected listings, handing the write
    /// to the injected DAO.
    /// </summary>
    internal class DiscountTaobaoService : CommonBaseService, IDiscountTaobaoService
    {
        private readonly IDiscountTaobaoDao _discountTaobaoDao;

        public DiscountTaobaoService(IDiscountTaobaoDao discountTaobaoDao)
        {
            _discountTaobaoDao = discountTaobaoDao;

            // Hands the DAO to the base service as well as keeping it for Save.
            RegisterDao(_discountTaobaoDao);
        }

        public void Save(IList<int> itemIds, string editValue)
        {
            // A null or empty id list, or a null or empty value, returns silently without touching
            // the DAO; whitespace still passes through.
            if (itemIds == null || itemIds.Count <= 0 || string.IsNullOrEmpty(editValue))
            {
                return;
            }

            _discountTaobaoDao.Save(itemIds, editValue);
        }
    }
}
