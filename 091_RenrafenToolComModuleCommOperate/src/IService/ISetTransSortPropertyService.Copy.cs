using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IService
{
    /// <summary>
    /// 业务逻辑基础Service接口
    /// </summary>
    public interface ISetTransSortPropertyService : ICommonServiceBase
    {

        /// <summary>
        /// 消息提示（提示转换的内容，转换了多少，多少失败等信息）
        /// </summary>
        event TransSortPropertyChangedEvent TransSortPropertyChangedEvent;

        /// <summary>
        /// 消息提示（提示转换的内容，转换了多少，多少失败等信息）
        /// </summary>
        event TransSortPropertyEndEvent TransSortPropertyEndEvent;

        /// <summary>
        /// 启动转换
        /// </summary>
        void StartTrans();

        /// <summary>
        /// 判断是否在处理
        /// </summary>
        bool InExc { get; }
    }
}
