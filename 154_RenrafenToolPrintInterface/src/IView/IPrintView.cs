/*
 * Declares the print-setting view. Its presenter is set through PrintPresenter, and ShowView takes
 * waybill ids and returns a list of ids.
 */
using System.Collections.Generic;
using Renrafen.Tool.Print.IPresenter;

namespace Renrafen.Tool.Print.IView
{
    /// <summary>
    /// 打印快递单界面
    /// </summary>
    public interface IPrintView
    {
        IPrintPresenter PrintPresenter { get; set; }

        /// <summary>
        /// 显示打印设置界面，返回收件人信息不全的运单Id
        /// </summary>
        IList<int> ShowView(IList<int> orderListId);
    }
}
