using System.Collections.Generic;
using Renrafen.Tool.Print.DbEntity;

namespace Renrafen.Tool.Print.IPresenter
{
    /// <summary>
    /// 运单信息修改Presenter
    /// </summary>
    public interface IEditPrintDataPresenter
    {
        IDataOperatePresenter DataOperatePresenter { get; set; }

        /// <summary>
        /// 显示运单编辑界面
        /// </summary>
        void ShowView(int orderId);

        /// <summary>
        /// 获取所有的模板信息
        /// </summary>
        IList<Dy_Template> GetAllDyTempInfo();

        /// <summary>
        /// 保存修改后的运单信息
        /// </summary>
        void UpdateEditDyOrderInfo(Dy_order dyOrder);
    }
}
