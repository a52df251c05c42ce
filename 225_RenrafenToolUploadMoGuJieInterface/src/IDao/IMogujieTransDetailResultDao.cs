using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadMoGuJie.IDao
{
    /// <summary>
    /// 转换结果（处理主图详情）的数据访问接口
    /// </summary>
    public interface IMogujieTransDetailResultDao : IDaoBase
    {
        /// <summary>
        /// 获取转换后的商品
        /// </summary>
        IList<Sp_item> GetSpItemList();

        /// <summary>
        /// 删除商品
        /// </summary>
        void OnDeleteItem(int id);

        /// <summary>
        /// 按名称和完整性查询转换后的商品
        /// </summary>
        IList<Sp_item> GetSpitem(string searchName, int integrity);

        /// <summary>
        /// 按名称查询转换后的商品
        /// </summary>
        IList<Sp_item> GetSpitem(string searchName);
    }
}
