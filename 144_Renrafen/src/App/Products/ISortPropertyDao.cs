using Renrafen.ToolBox.IDao.ToolServer;

namespace App.Products
{
    /// <summary>
    /// 类目、属性、尺码数据的数据访问：the product-data DAO contract (IProductDataDao) under the name the
    /// registrations and the sort/property matchers use.
    /// </summary>
    internal interface ISortPropertyDao : IProductDataDao
    {
    }
}
