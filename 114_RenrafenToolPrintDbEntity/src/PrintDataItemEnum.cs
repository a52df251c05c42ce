/*
 * The explicit values 1 to 7 are the stored ids, so renumbering changes what saved ids mean.
 */
namespace Renrafen.Tool.Print.DbEntity
{
    /// <summary>
    /// 运单模板上可选的订单打印项（dy_dataItem.dataItemId）
    /// </summary>
    public enum PrintDataItemEnum
    {
        订单编号 = 1,
        商品单价 = 2,
        商品数量 = 3,
        商品名称 = 4,
        商品简介 = 5,
        销售属性 = 6,
        备注信息 = 7
    }
}
