using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.NoFlowDelete.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.NoFlowDelete.IDao
{
    /// <summary>
    /// 清理图片空间（sp_itemList 中 sysid=2 的商品，sp_itemContent 中 itemId=2 的图片记录）
    /// </summary>
    public interface IDeletePictureSpaceDao : IDaoBase
    {
        /// <summary>
        /// 添加商品
        /// </summary>
        void AddSpItemList(IList<Sp_itemList> itemList);

        /// <summary>
        /// 获取商品
        /// </summary>
        IList<Sp_itemList> GetSpItemList();

        /// <summary>
        /// 删除全部商品
        /// </summary>
        void DeleteSpItemList();

        /// <summary>
        /// 添加一个商品的图片记录
        /// </summary>
        void AddSpItemContent(Sp_itemContent spItemContent);

        /// <summary>
        /// 删除全部图片记录
        /// </summary>
        void DeleteAllSpItemContent();

        /// <summary>
        /// 获取全部图片记录
        /// </summary>
        IList<Sp_itemContent> GetSpItemContentLst();
    }
}
