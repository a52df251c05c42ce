using System.Collections.Generic;
using System.Data;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.GatherSortBrand.IPresenter
{
    /// <summary>
    /// 挖掘类目品牌词 Presenter接口
    /// </summary>
    public interface IGSBPresenter : IPresenterBase
    {
        /// <summary>
        /// 显示挖掘页面
        /// </summary>
        void Start();

        /// <summary>
        /// 取淘宝的全部系统类目
        /// </summary>
        DataTable GetAllSysSortDT();

        /// <summary>
        /// 取挖掘到的品牌信息
        /// </summary>
        IList<Sp_itemContent> GetGatherBrandInfo();

        /// <summary>
        /// 清空挖掘到的品牌信息
        /// </summary>
        void ClearGatherBrandInfo();

        /// <summary>
        /// 按名称或路径中的文字查找类目
        /// </summary>
        /// <param name="allSysSortDT">全部系统类目</param>
        /// <param name="searchStr">查找的文字</param>
        /// <returns>类目Id与其父类目Id</returns>
        Dictionary<int, int> GetSearchSortInfo(DataTable allSysSortDT, string searchStr);

        /// <summary>
        /// 当前工具是否为订购工具
        /// </summary>
        bool IsServiceOrder();

        /// <summary>
        /// 开始挖掘所选类目的品牌词
        /// </summary>
        /// <param name="sIds">类目Id列表</param>
        /// <param name="brandSepChar">品牌词之间的分隔字符</param>
        /// <param name="errorInfo">错误信息</param>
        void GatherSortBrandBySIds(IList<int> sIds, string brandSepChar, out string errorInfo);
    }
}
