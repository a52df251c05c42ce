using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Top.Api.Domain;

namespace Renrafen.Tool.ItemQuery.IDao
{
    /// <summary>
    /// 调用淘宝Api查询宝贝信息的数据访问接口
    /// </summary>
    public interface ICommonDao : IDaoBase
    {
        /// <summary>
        /// 调用淘宝Api获取宝贝信息
        /// </summary>
        /// <param name="onlineKey">宝贝ID（线上）</param>
        /// <param name="error">错误消息</param>
        /// <returns>宝贝对象实体，调用出错时返回null</returns>
        Item GetTaoBaoItem(string onlineKey, out string error);

        /// <summary>
        /// 调用淘宝Api获取宝贝信息
        /// </summary>
        /// <param name="onlineKeys">宝贝ID（线上），以逗号分隔</param>
        /// <param name="error">错误消息</param>
        /// <returns>宝贝对象实体列表，调用出错时返回null</returns>
        List<Item> GetTaoBaoItems(string onlineKeys, out string error);
    }
}
