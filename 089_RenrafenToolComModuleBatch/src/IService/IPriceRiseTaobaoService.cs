using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// 接口 淘宝价减幅批量
    /// </summary>
    internal  interface IPriceRiseTaobaoService : ICommonServiceBase
    {
        /// <summary>
        /// 接口 得到编辑控件用数据集
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds);

        /// <summary>
        /// 接口 验证用户输入的减幅是否合法
        /// </summary>
        /// <param name="priceRise"></param>
        /// <returns></returns>
        bool IsRightForPriceRise(string priceRise);

        /// <summary>
        /// 接口 批量修改保存协同
        /// </summary>
        /// <param name="list"></param>
        /// <param name="priceRise"></param>
        void Save(IList<BatchItemViewEntity> list, double priceRise);

        /// <summary>
        /// 接口 针对 淘宝新旧程度 - 全新 所使用的导入保存
        /// </summary>
        /// <param name="list"></param>
        void Save(IList<BatchItemViewEntity> list);
    }
}
