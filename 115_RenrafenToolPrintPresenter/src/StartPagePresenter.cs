/*
 * Controls the start page: it loads every order into the start view and routes user actions to the
 * entry, single-edit, batch-edit and print presenters. Each collaborator is fetched from
 * ObjectGetter on its first use and cached in its field, unless a value was set earlier through
 * its setter. The view gets this presenter in the constructor so that its buttons can call Start,
 * EditOrderInfo, BatchModifyInfo and StartPrint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renrafen.Tool.Print.DbEntity;
using Renrafen.Tool.Print.IView;
using Renrafen.Tool.Print.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Print.Presenter
{
    /// <summary>
    /// 选择项PresenterCell
    /// </summary>
    public class StartPagePresenter : IStartPagePresenter
    {
        #region 字段
        /// <summary>
        /// The start view, given this presenter through ChooseItemPresenter in the constructor.
        /// </summary>
        private IStartPageView _chooseItemView ;

        /// <summary>
        /// Backing fields for the lazily obtained presenters; each stays null until its property is
        /// first read or set.
        /// </summary>
        private IDataOperatePresenter _dataOperatePresenter;
        private IEntryPrintDataPresenter _entryPrintDataPresenter;
        private IEditPrintDataPresenter _editPrintDataPresenter;
        private IBatchEditPrintDataPresenter _batchEditPrintDataPresenter;
        private IPrintPresenter _printPresenter;
        #endregion

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="chooseItemView"></param>
        public StartPagePresenter(IStartPageView chooseItemView)
        {
            _chooseItemView = chooseItemView;
            _chooseItemView.ChooseItemPresenter = this;
        }

        #region 接口实现
        #region 属性
        /// <summary>
        /// 选择项UserControl
        /// </summary>
        public UserControl ChooseItemView 
        {
            get
            {
                // The 'as' cast gives null when the view is not a UserControl, rather than
                // throwing.
                return _chooseItemView as UserControl;
            }
        }
        /// <summary>
        ///   数据操作IPresenter
        /// </summary>
        public IDataOperatePresenter DataOperatePresenter
        {
            get
            {
                // All five presenter properties follow the same pattern: on the first read, ask
                // the factory and cache the result; a setter value set beforehand is kept instead.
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
        /// <summary>
        /// 运单录入IPresenter
        /// </summary>
        public IEntryPrintDataPresenter EntryPrintDataPresenter
        {
            get
            {
                if (_entryPrintDataPresenter == null)
                {
                    _entryPrintDataPresenter = ObjectGetter.GetPresenter<IEntryPrintDataPresenter>();//从工厂中获取
                }
                return _entryPrintDataPresenter;
            }
            set
            {
                _entryPrintDataPresenter = value;
            }
        }
        /// <summary>
        /// 运单信息修改IPresenter
        /// </summary>
        public IEditPrintDataPresenter EditPrintDataPresenter
        {
            get
            {
                if (_editPrintDataPresenter == null)
                {
                    _editPrintDataPresenter = ObjectGetter.GetPresenter<IEditPrintDataPresenter>();//从工厂中获取
                }
                return _editPrintDataPresenter;
            }
            set
            {
                _editPrintDataPresenter = value;
            }
        }
        /// <summary>
        /// 运单信息的批量修改IPresenter
        /// </summary>
        public IBatchEditPrintDataPresenter BatchEditPrintDataPresenter
        {
            get
            {
                if (_batchEditPrintDataPresenter == null)
                {
                    _batchEditPrintDataPresenter = ObjectGetter.GetPresenter<IBatchEditPrintDataPresenter>();//从工厂中获取
                }
                return _batchEditPrintDataPresenter;
            }
            set
            {
                _batchEditPrintDataPresenter = value;
            }
        }
        /// <summary>
        /// 运单打印IPresenter
        /// </summary>
        public IPrintPresenter PrintPresenter
        {
            get
            {
                if (_printPresenter == null)
                {
                    _printPresenter = ObjectGetter.GetPresenter<IPrintPresenter>();//从工厂中获取
                }
                return _printPresenter;
            }
            set
            {
                _printPresenter = value;
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 开始选择项
        /// </summary>
        public void Start()
        {
            //获取运单列表
            IList<Dy_order> dyOrderList = new List<Dy_order>();
            // Every order from GetDyOrderList is handed to the view before it is shown, so the
            // list is in place when the page appears.
            dyOrderList = DataOperatePresenter.GetDyOrderList();
            _chooseItemView.ShowPrintDetail(dyOrderList);//设置运单列表
            _chooseItemView.ShowView();
        }

        /// <summary>
        ///开始录入项
        /// </summary>
        public void StartEntry()
        {
            // Forwards to the entry presenter, which takes over from here.
            EntryPrintDataPresenter.StartEntryPrint();
        }

        /// <summary>
        /// 编辑修改运单信息
        /// </summary>
        /// <param name="orderId">运单Id</param>
        public void EditOrderInfo(int orderId)
        {
            // Non-positive ids return without touching the edit presenter, which would also ignore
            // them.
            if (orderId <= 0)
            {
                return;
            }
            EditPrintDataPresenter.ShowView(orderId);
        }
        /// <summary>
        /// 批量修改运单信息
        /// </summary>
        /// <param name="orderIdList"></param>
        public void BatchModifyInfo(IList<int> orderIdList, string batchModifySite)
        {
            // An empty id list comes back as an empty order list, so the check below returns
            // before any dialog is opened. batchModifySite becomes the batch presenter's dialog
            // name and must be one of its three link names for a view to appear.
            IList<Dy_order> dyOrderList = DataOperatePresenter.GetDyOrderInfoList(orderIdList);
            if (null == dyOrderList || dyOrderList.Count <= 0)
            {
                return;
            }
            BatchEditPrintDataPresenter.ShowBatchEditView(dyOrderList,batchModifySite);
        }
        /// <summary>
        /// 开始打印，显示打印设置界面
        /// </summary>
        /// <param name="orderIdList"></param>
        /// <param name="needOrderIdList"></param>
        public void StartPrint(IList<int> orderIdList,out IList<int> needOrderIdList)
        {
            // needOrderIdList is set to an empty list before the guard, so an empty input still
            // yields a non-null result. orderIdList itself must not be null.
            needOrderIdList = new List<int>()    ;
            if (orderIdList.Count <= 0)
            {
                return;
            }
            // The returned list comes entirely from the print presenter, which decides which ids
            // it still needs.
            needOrderIdList = PrintPresenter.StartSetAndPrintOrder(orderIdList);
        }
        /// <summary>
        /// 重新开始某个过程
        /// </summary>
        public void ReStart()
        {
        }
        #endregion
        #endregion
    }
}
