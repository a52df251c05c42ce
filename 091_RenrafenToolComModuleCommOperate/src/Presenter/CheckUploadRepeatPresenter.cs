/*
 * Presenter for the duplicate-upload check view. It wires itself into the view and forwards item
 * listing and deletion to the upload data-set presenter, which it creates on first use. The
 * constructor registers the common service, so later ToolCode assignments through the base class
 * reach that service.
 */
using System.Collections.Generic;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.Presenter
{
    public class CheckUploadRepeatPresenter : CommonBasePresenter, ICheckUploadRepeatPresenter
    {
        #region 变量
        /// <summary>
        /// 上传去重处理视图
        /// </summary>
        private ICheckUploadRepeatView _checkUploadRepeatView;
        /// <summary>
        /// 通用服务
        /// </summary>
        private ICommonService _commonService;
        /// <summary>
        /// 上传数据设置
        /// </summary>
        private INewUploadDataSetPresenter _dataSetPresenter;
        #endregion
        #region 构造
        /// <summary>
        /// 上商品传去重处理视图构造
        /// </summary>
        /// <param name="checkUploadRepeatView"></param>
        /// <param name="commonService"></param>
        public CheckUploadRepeatPresenter(ICheckUploadRepeatView checkUploadRepeatView,ICommonService commonService)
        {
            _checkUploadRepeatView = checkUploadRepeatView;
            // Gives the view a back-reference so it can call this presenter.
            _checkUploadRepeatView.Presenter = this;
            _commonService = commonService;
            // After registration, the base ToolCode setter pushes each new code to this service.
            RegisterService(_commonService);
        }
        #endregion
        #region 属性
        //属性值
        private INewUploadDataSetPresenter DataSetPresenter
        {
            get
            {
                // Created on first access and given this presenter's ToolCode at that moment. It
                // is not a registered service, so later ToolCode changes do not reach it.
                if (_dataSetPresenter == null)
                {
                    _dataSetPresenter = ObjectGetter.GetPresenter<INewUploadDataSetPresenter>();
                    _dataSetPresenter.ToolCode = this.ToolCode;
                }
                return _dataSetPresenter;
            }
        }
        #endregion
        #region 相应事件
        /// <summary>
        /// 上传去重视图方法
        /// </summary>
        public void ShowView()
        {
            _checkUploadRepeatView.ShowView();
        }
        /// <summary>
        /// 获取上传的数据
        /// </summary>
        /// <returns></returns>
        public IList<NewUploadSpItem> GetSpItemList()
        {
            // Goes through the property, so the first call creates the data-set presenter.
            return DataSetPresenter.GetSpItemList();
            
        }
        /// <summary>
        /// 删除商品
        /// </summary>
        /// <param name="itemId"></param>
        public void DeleteItem(int itemId)
        {
            // Deletion is done by the data-set presenter, keyed by item id.
            DataSetPresenter.DeleteItem(itemId);
        }
        #endregion
    }
}
