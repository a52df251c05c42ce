using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IService
{
    /// <summary>
    /// 其它货源商品转换为有赞商品的服务接口
    /// </summary>
    public interface ITransOtherToQuaveZaServer : IServiceBase
    {
        /// <summary>
        /// 获取要转换的商品
        /// </summary>
        IList<Sp_item> GetSpItemList();

        /// <summary>
        /// 保存转换后的商品
        /// </summary>
        void Save(TransDetailViewInfo viewInfo);

        /// <summary>
        /// 商品描述
        /// </summary>
        Sp_itemContent GetSpItemContentByItemId(int itemId);

        /// <summary>
        /// 商品图片
        /// </summary>
        IList<Sp_pictures> GetSpPicturesList(int itemId);

        /// <summary>
        /// 商品销售属性
        /// </summary>
        IList<Sp_sellProperty> GetSellPropertyList(int itemId);

        /// <summary>
        /// 商品的系统分类
        /// </summary>
        Sp_sysSort GetSysSortByItemId(int itemId);
    }
}
