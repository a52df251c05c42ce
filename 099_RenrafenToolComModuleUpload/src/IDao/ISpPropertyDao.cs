using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    interface ISpPropertyDao : ICommonDaoBase
    {
        /// <summary>
        /// 商品ID获取属性实体列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_property> GetList(int itemId);

        /// <summary>
        /// 根据商品ID和属性ID获取列表
        /// </summary>
        /// <param name="itemId">商品ID</param>
        /// <param name="propertyId">属性ID</param>
        /// <returns></returns>
        IList<Sp_property> GetList(int itemId, int propertyId);
    }
}
