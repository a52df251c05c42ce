using Renrafen.Tool.SupplyOfGoods.DbEntity;

namespace Renrafen.Tool.SupplyOfGoods.IDao
{
    /// <summary>
    /// 货源商品的保存
    /// </summary>
    public interface IMirilioApiDao
    {
        /// <summary>
        /// 保存一个商品的全部信息，返回商品Id（失败时为0）
        /// </summary>
        int SaveItemDetail(ItemDetailTaobaoViewEntity viewEntity);

        /// <summary>
        /// 清空商品各表
        /// </summary>
        void ClearAll();
    }
}
