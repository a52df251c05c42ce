using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.GatherSortBrand.IDao
{
    /// <summary>
    /// 类目品牌词的数据访问接口
    /// </summary>
    public interface IGSBDao : IDaoBase
    {
        /// <summary>
        /// 保存采集到的类目品牌词
        /// </summary>
        /// <param name="gatherBrandInfo">品牌信息</param>
        /// <param name="sortId">类目Id</param>
        /// <returns>保存的记录，品牌信息为空时为null</returns>
        Sp_itemContent SaveSortBrandBySInfo(string gatherBrandInfo, int sortId);

        /// <summary>
        /// 获取品牌数据
        /// </summary>
        IList<Sp_itemContent> GetSpItemContentLst();

        /// <summary>
        /// 清空挖掘到的品牌数据
        /// </summary>
        void ClearGatherBrand();
    }
}
