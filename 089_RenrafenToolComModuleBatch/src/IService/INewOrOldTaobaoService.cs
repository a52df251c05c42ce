using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// 接口 淘宝新旧程度批量
    /// </summary>
    internal  interface INewOrOldTaobaoService : ICommonServiceBase
    {
        /// <summary>
        /// 接口 得到编辑控件用数据集 
        /// 在选中的商品中, 过滤出快递费模板信息不为  0-卖家承担运费项 和 空的项
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds);

        /// <summary>
        /// 接口 保存
        /// </summary>
        /// <param name="list"></param>
        /// <param name="newOrOld"></param>
        /// <returns></returns>
        void Save(IList<BatchItemViewEntity> list, string newOrOld);
    }
}
