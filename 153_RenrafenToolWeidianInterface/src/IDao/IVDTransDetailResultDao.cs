using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.Weidian.IDao
{
    /// <summary>
    /// 转换结果的数据访问接口
    /// </summary>
    public interface IVDTransDetailResultDao : IDaoBase
    {
        /// <summary>
        /// 得到搬家详情中显示出的列表中的商品信息
        /// </summary>
        IList<Sp_item> GetSpItemList();

        /// <summary>
        /// 通过itemId删除宝贝
        /// </summary>
        void OnDeleteItem(int id);

        /// <summary>
        /// 按名称关键字和完整度查找转换后的宝贝
        /// </summary>
        IList<Sp_item> GetSpitem(string searchName, int integrity);

        /// <summary>
        /// 按名称关键字查找转换后的宝贝
        /// </summary>
        IList<Sp_item> GetSpitem(string searchName);
    }
}
