using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IDao
{
    /// <summary>
    /// 其它货源商品转换为有赞商品的数据访问接口
    /// </summary>
    public interface ITransOtherToQuaveZaDao : IDaoBase
    {
        /// <summary>
        /// 获取当前用户的商品
        /// </summary>
        IList<Sp_item> GetSpItemList();

        /// <summary>
        /// 查询商品单品图
        /// </summary>
        IList<Sp_pictures> GetSpPicturesList(int itemId);

        /// <summary>
        /// 保存转换后的商品及其图片、描述、销售属性和分类
        /// </summary>
        void Save(TransDetailViewInfo viewInfo);

        /// <summary>
        /// 获取商品销售属性
        /// </summary>
        IList<Sp_sellProperty> GetSellPropertyList(int itemId);

        /// <summary>
        /// 根据itemId取得单个商品描述
        /// </summary>
        Sp_itemContent GetSpItemContentByItemId(int itemId);

        /// <summary>
        /// 获取商品的系统分类
        /// </summary>
        Sp_sysSort GetSysSortByItemId(int itemId);
    }
}
