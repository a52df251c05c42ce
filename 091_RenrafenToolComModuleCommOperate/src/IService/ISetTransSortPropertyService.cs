/*
 * Declares the contract for converting category-property matches: StartTrans begins a run,
 * progress and the final result arrive through the two events, and InExc reports whether a run is
 * active.
 */
using Renrafen.ToolBox.Common;


using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IService
{
    /// <summary>
    /// 设置类目属性数据服务接口
    /// </summary>
    public interface ISetTransSortPropertyService : ICommonServiceBase
    {
        #region 事件

        /// <summary>
        /// 导出产品属性进度改变事件
        /// </summary>
        event TransSortPropertyChangedEvent TransSortPropertyChangedEvent;

        /// <summary>
        /// 导出产品属性进度完成事件
        /// </summary>
        event TransSortPropertyEndEvent TransSortPropertyEndEvent;
        #endregion

        /// <summary>
        /// 开始转换类目属性对应
        /// </summary>
        void StartTrans();

        /// <summary>
        /// True while a run started by StartTrans is in progress; the implementation reads it
        /// between categories to stop early.
        /// </summary>
        bool InExc { get; }
    }
}
