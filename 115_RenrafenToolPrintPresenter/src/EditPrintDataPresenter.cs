/*
 * Opens the single-order edit view and writes the edited order back. ShowView loads the order by
 * id through a lazily obtained IDataOperatePresenter and hands it to the view. The view, which
 * receives this presenter in the constructor, later calls UpdateEditDyOrderInfo to save changes
 * and GetAllDyTempInfo for template choices.
 */
using System.Collections.Generic;
using Renrafen.Tool.Print.IPresenter;
using Renrafen.Tool.Print.IView;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.Print.DbEntity;
using DevExpress.XtraEditors;

namespace Renrafen.Tool.Print.Presenter
{
    /// <summary>
    /// 编辑打印数据PresenterCell
    /// </summary>
    public class EditPrintDataPresenter : IEditPrintDataPresenter
    {
        #region 字段
        /// <summary>
        /// The view is given this presenter in the constructor so it can call back for saving and
        /// templates.
        /// </summary>
        private IEditPrintDataView _editPrintDataView ;
        private IDataOperatePresenter _dataOperatePresenter ;
        #endregion
        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="editPrintDataView"></param>
        public EditPrintDataPresenter(IEditPrintDataView editPrintDataView)
        {
            _editPrintDataView = editPrintDataView;
            _editPrintDataView.EditPrintDataPresenter = this;
        }
        #region 接口实现
        #region 属性
        /// <summary>
        /// 数据操作IPresenter
        /// </summary>
        public IDataOperatePresenter DataOperatePresenter
        {
            get
            {
                // Lazy lookup from the ObjectGetter factory, cached after the first read; a value
                // set earlier through the setter is used instead.
                if (_dataOperatePresenter == null)
                {
                    _dataOperatePresenter = ObjectGetter.GetPresenter<IDataOperatePresenter>();//从工厂中获取
                }
                return _dataOperatePresenter;
            }
            set
            {
                _dataOperatePresenter = value;
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 显示运单编辑界面
        /// </summary>
        /// <param name="orderId">运单Id</param>
        public void ShowView(int orderId)
        {
            // Non-positive ids return silently, with no message and no lookup.
            if (orderId <= 0)
            {
                return;
            }
            Dy_order dyOrder  =   DataOperatePresenter.GetDyorder(orderId);
            // A missing order produces a DevExpress message box and no view, so the view is only
            // ever shown with a real order.
            if (null == dyOrder)
            {
                XtraMessageBox.Show("该运单、不存在运单信息！");
                return;
            }
            _editPrintDataView.ShowView(dyOrder);
        }

        /// <summary>
        /// 获取所有的模板信息
        /// </summary>
        /// <returns></returns>
        public IList<Dy_Template> GetAllDyTempInfo()
        {
            return DataOperatePresenter.GetTemplateList();
        }
        /// <summary>
        /// 更新修改运单信息
        /// </summary>
        /// <param name="dyOrder"></param>
        public void UpdateEditDyOrderInfo(Dy_order dyOrder)
        {
            // A null order is ignored; any other order goes straight to the data presenter with no
            // field checks here.
            if (null == dyOrder)
            {
                return;
            }
            //更新运单信息
            DataOperatePresenter.UpdateDyOrderInfo(dyOrder);
        }
        #endregion
        #endregion
    }
}
