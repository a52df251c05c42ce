using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;

namespace Renrafen.Tool.ComModule.TransDetail.IService
{
    /// <summary>
    /// Loads and rewrites item pictures for the quick picture check, and can delete transfer
    /// records along with their items.
    /// </summary>
    internal interface IQuickCheckPictureService : ICommonServiceBase
    {
        /// <summary>
        /// Returns one picture check entry for each item id given.
        /// </summary>
        List<ItemPicCheckViewEntity> GetItemPicInfoList(List<int> itemIdList);
        /// <summary>
        /// 解析出类型 和拥有唯一内容key的url值
        /// </summary>
        /// <param name="content"></param>
        /// <param name="modifContent"></param>
        /// <returns></returns>
        Dictionary<int, string> GetAllPicUrlByItemContent(string content, out string modifContent);
        /// <summary>
        /// 删掉指定已经修改前商品描述中包含的已经无用的图片，执行后再存入数据库，修改商品描述的比较有用
        /// </summary>
        /// <param name="rawItemDescription"></param>
        /// <param name="needDelPicId"></param>
        /// <param name="spContentPicList"></param>
        /// <returns></returns>
        string GetUpdateItemDescription(string rawItemDescription, List<int> needDelPicId, Dictionary<int, string> spContentPicList);
        /// <summary>
        /// 批量修改图片
        /// </summary>
        /// <param name="spItemId"></param>
        /// <param name="spItemIdAndDesc"></param>
        /// <param name="listpic"></param>
        /// <returns></returns>
        bool UpdateItemPicAndDesc(int spItemId, string spItemIdAndDesc,IList<Sp_pictures> listpic);
        /// <summary>
        /// 删除已转入数据和商品
        /// </summary>
        /// <param name="itemIdList"></param>
        void DeleteTransferRecordAndItems(IList<int> itemIdList);
    }
}
