using System;
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.IView
{
    /// <summary>
    /// 商家编码设置
    /// </summary>
    public interface ICustomCodeSetView : IViewBase
    {
        /// <summary>
        /// 显示设置，返回设置的商家编码前缀
        /// </summary>
        string Start();
    }
}
