using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// 接口 拍拍库存批量
    /// </summary>
    internal  interface INumsPaipaiService : ICommonServiceBase
    {
        /// <summary>
        /// 接口 
        /// 验证用户输入的商品数量 是否合法
        /// 如果返回的是string 则表示错误信息 就不用再往下走了
        /// 如果返回的是int wie0 则 合法
        /// </summary>
        /// <param name="nums"></param>
        /// <returns></returns>
        string CheckUserOpt(string nums);

        /// <summary>
        /// 接口 根据商品id 得到 sellCount 库存, 制作 BatchItemViewEntity 后 传回 
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList);

        /// <summary>
        /// 接口 拍拍允许库存即有 使用商品化后显示库存 库存不可超过80000
        /// 拍拍的库存叫 商品化后显示库存, 查找字段是: sellCount
        /// 根据商品id, 得到拍拍库存 即 sellCount
        /// </summary>
        int GetSellProCount(int itemId);

        /// <summary>
        /// 接口
        /// 保存用户修改
        /// </summary>
        /// <param name="viewEntity"></param>
        void SaveChange(NumsPaipaiViewEntity viewEntity);
    }
}
