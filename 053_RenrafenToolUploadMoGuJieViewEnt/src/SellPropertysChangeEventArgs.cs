using System;

namespace Renrafen.Tool.UploadMoGuJie.ViewEntity
{
    /// <summary>
    /// 销售属性改变事件参数类
    /// </summary>
    public class SellPropertysChangeEventArgs : EventArgs
    {
        /// <summary>
        /// 点击的销售属性中的索引
        /// </summary>
        public int Index { get; set; }
    }
}
