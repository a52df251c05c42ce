using System.Collections.Generic;
using Renrafen.Tool.Print.DbEntity;

namespace Renrafen.Tool.Print.IPresenter
{
    /// <summary>
    /// 运单录入Presenter
    /// </summary>
    public interface IEntryPrintDataPresenter
    {
        IDataOperatePresenter DataOperatePresenter { get; set; }

        /// <summary>
        /// 显示录入界面
        /// </summary>
        void StartEntryPrint();

        /// <summary>
        /// 获取剪切板中的运单（收件人、电话、地址、备注）
        /// </summary>
        List<Dy_order> GetCopyContent();

        /// <summary>
        /// 运单入库
        /// </summary>
        void BatchInsertDYData(IList<Dy_order> dyOrderList);

        /// <summary>
        /// 运单入库，返回要立即打印的运单Id
        /// </summary>
        IList<int> DirectlyPrintOrder(IList<Dy_order> dyOrderList);
    }
}
