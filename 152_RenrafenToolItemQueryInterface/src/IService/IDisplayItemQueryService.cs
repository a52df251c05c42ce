using System.Collections.Generic;
using Renrafen.Tool.ItemQuery.Entity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ItemQuery.IService
{
    /// <summary>
    /// 宝贝排名查询业务接口
    /// </summary>
    public interface IDisplayItemQueryService : IServiceBase
    {
        /// <summary>
        /// 获取宝贝信息
        /// </summary>
        /// <param name="onlineKey">宝贝ID（线上）</param>
        /// <param name="error">错误消息，成功时为空</param>
        /// <returns>宝贝实体，出错时返回null</returns>
        ItemEntity GetItemInfo(string onlineKey, out string error);

        /// <summary>
        /// 从宝贝标题中取得查询关键词
        /// </summary>
        /// <param name="item">宝贝实体</param>
        /// <param name="error">错误消息，成功时为空</param>
        /// <returns>关键词列表</returns>
        List<string> GetItemsKeyWords(ItemEntity item, out string error);

        /// <summary>
        /// 查询宝贝在电脑端搜索该关键词时的排名
        /// </summary>
        /// <param name="word">关键词</param>
        /// <param name="onlineKey">宝贝ID（线上）</param>
        /// <returns>排名结果，失败时Success为false，Error为原因</returns>
        WordOrderDetailEntity GetItemPcOrderInfo(string word, string onlineKey);

        /// <summary>
        /// 查询宝贝在手机端搜索该关键词时的排名
        /// </summary>
        /// <param name="word">关键词</param>
        /// <param name="onlineKey">宝贝ID（线上）</param>
        /// <returns>排名结果，失败时Success为false，Error为原因</returns>
        WordOrderDetailEntity GetItemMobileOrderInfo(string word, string onlineKey);
    }
}
