using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// 接口 拍拍系统分类批量
    /// </summary>
    internal interface ISysSortPaipaiService: ICommonServiceBase
    {
        /// <summary>
        /// 接口 根据商品id集合, 得到 批量操作用的 源数据
        /// 要过滤掉 systemSort 为 0 或 空的项
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList);


        /// <summary>
        /// 接口 保存 用户修改
        /// </summary>
        /// <param name="viewEntity"></param>
        void SaveChange(SysSortPaipaiViewEntity viewEntity);
    }
}
