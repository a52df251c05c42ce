using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// 接口  淘宝快递承担批量
    /// </summary>
    internal  interface IShipWayTaobaoService : ICommonServiceBase
    {
        /// <summary>
        /// 接口 得到编辑控件用数据集 
        /// 在选中的商品中, 过滤出快递费用价格信息不为 空的项
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds);


        /// <summary>
        /// 接口 验证用户输入的费用是否合法
        /// </summary>
        /// <param name="shipPrice"></param>
        /// <returns></returns>
        bool IsRightForBuyer(string shipPrice);

        /// <summary>
        /// 接口 针对非0类型的情况下
        /// 根据传入的跟淘宝或拍拍有关的 itemList 集合  修改自有数据库中的快递费承担情况
        /// 快递费承担有 4 种 
        /// 买家承担运费    自有代号为    1   字段 uninTpl      -1
        /// 卖方承担运费    自有代号为    40  字段 tplfree      1
        /// 电子交易承担运费 自有代号为    50  字段 dzjyfree     0
        /// 自定义可用模板  自有代号为    5   字段 supportTypes  模板id
        /// </summary>
        /// <param name="list"></param>
        /// <param name="shipWay"></param>
        /// <param name="shipWayName"></param>
        /// <returns></returns>
        void Save(IList<BatchItemViewEntity> list, string shipWay, string shipWayName);

        /// <summary>
        /// 接口 针对0类型的情况下
        /// 根据传入的跟淘宝或拍拍有关的 itemList 集合  修改自有数据库中的快递费承担情况
        /// 快递费承担有 4 种 
        /// 买家承担运费    自有代号为    1   字段 uninTpl      -1
        /// 卖方承担运费    自有代号为    40  字段 tplfree      1
        /// 电子交易承担运费 自有代号为    50  字段 dzjyfree     0
        /// 自定义可用模板  自有代号为    5   字段 supportTypes  模板id
        /// </summary>
        /// <param name="list"></param>
        /// <param name="shipWay"></param>
        /// <param name="shipWayName"></param>
        /// <param name="shipSlow"></param>
        /// <param name="shipFast"></param>
        /// <param name="shipEMS"></param>
        /// <returns></returns>
        void Save(IList<BatchItemViewEntity> list, string shipWay, string shipWayName,
            double shipSlow, double shipFast, double shipEMS);

        /// <summary>
        /// 接口 针对 快递承担为 自定义模板的 保存方法
        /// </summary>
        /// <param name="list"></param>
        /// <param name="shipWay"></param>
        /// <param name="shipWayName"></param>
        /// <param name="shipTplId"></param>
        /// <param name="useShipTpl"></param>
        void Save(IList<BatchItemViewEntity> list, string shipWay, string shipWayName,
            int shipTplId, string useShipTpl);
    }
}
