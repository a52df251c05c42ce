using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.NoFlowDelete.DbEntity;
using Renrafen.Tool.NoFlowDelete.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.NoFlowDelete.IService
{
    /// <summary>
    /// 清理图片空间
    /// </summary>
    public interface IDeletePictureSpaceService : ICommonServiceBase, IServiceBase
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
        /// 获取全部图片记录
        /// </summary>
        IList<Sp_itemContent> GetAllSpItemContentLst();

        /// <summary>
        /// 删除全部图片记录
        /// </summary>
        void DeleteAllSpItemContent();
    }
}
