/*
 * Contract for the import data access: callers set the database path property before asking for a
 * toolbox shop's matching rows.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IDao
{
    public interface IImportRenrafenDao:ICommonDaoBase
    {
        string RenrafenDbPathStr { get; set; }

        /// <summary>
        /// 通过掌柜软后的店铺信息获取同名的某宝店铺信息,和商标数据库店铺信息
        /// </summary>
        /// <param name="shop"></param>
        void GetRenrafenShopByToolboxShop(Sys_shop shop);
    }
}
