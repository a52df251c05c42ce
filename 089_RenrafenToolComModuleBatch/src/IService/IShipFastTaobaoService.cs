using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// 接口  淘宝快递包邮费用批量
    /// </summary>
    internal  interface IShipFastTaobaoService: ICommonServiceBase
    {
        /// <summary>
        /// 接口  得到编辑控件用数据集
        /// 在选中的商品中, 过滤出快递费模板信息不为  0-卖家承担运费项 和 空的项
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds);

        /// <summary>
        /// 接口 验证用户输入的费用是否合法
        /// </summary>
        /// <param name="shipFast"></param>
        /// <returns></returns>
        bool IsRightForShipFast(string shipFast);

        /// <summary>
        /// 接口 根据传入的跟淘宝或拍拍有关的 itemList 集合  修改自有数据库中的快递包邮费用值
        /// </summary>
        /// <param name="list"></param>
        /// <param name="shipFast"></param>
        void Save(IList<BatchItemViewEntity> list, double shipFast);

        /// <summary>
        /// 接口 根据传入的跟淘宝或拍拍有关的 itemList 集合  修改自有数据库中的快递包邮费用值
        /// </summary>
        /// <param name="list"></param>
        void Save(IList<BatchItemViewEntity> list);
    }
}
