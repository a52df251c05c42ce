namespace Renrafen.Tool.SnatchOther.Dao
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The same JD shop reader serves the SnatchJD tool, whose dao interface differs only in the
    /// type of its shop categories.
    /// </summary>
    public partial class JingDongShopDao : Renrafen.Tool.SnatchJD.IDao.IJingDongShopDao
    {
        IList<Renrafen.Tool.SnatchJD.ViewEntity.Category> Renrafen.Tool.SnatchJD.IDao.IJingDongShopDao.GetCategoryList(string shopUrl)
        {
            IList<Renrafen.Tool.SnatchOther.ViewEntity.Category> list = this.GetCategoryList(shopUrl);
            return list == null ? null : list.Select(c => new Renrafen.Tool.SnatchJD.ViewEntity.Category { Id = c.Id, Name = c.Name, ParentId = c.ParentId, ParentName = c.ParentName }).ToList<Renrafen.Tool.SnatchJD.ViewEntity.Category>();
        }
    }
}
