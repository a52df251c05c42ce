/*
 * Lets the user pick a QQ category for one shop: ShowView loads that shop's Qq_precedence rows
 * through ISetQQSortService and hands them to the view. SysSortId then reads the chosen id back
 * from the view. The constructor links the view to this presenter and registers the service with
 * the base presenter.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.TransSort.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.TransSort.IView;
using Renrafen.Tool.ComModule.TransSort.IService;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.TransSort.Presenter
{
    public class SetQQSortPresenter : CommonBasePresenter,ISetQQSortPresenter
    {
        private ISetQQSortView _setQQSortView;
        private ISetQQSortService _setQQSortService;
        public SetQQSortPresenter(ISetQQSortService setQQSortService, ISetQQSortView setQQSortView)
        {
            _setQQSortView = setQQSortView;
            _setQQSortView.Presenter = this;
            _setQQSortService = setQQSortService;
            RegisterService(_setQQSortService);
        }
        /// <summary>
        /// 显示需要选择QQ类目的界面
        /// </summary>
        /// <param name="shopId">店铺编号</param>
        public void ShowView(int shopId)
        {
           // The list comes straight from the DAO query on shopId, with no filtering here.
           IList<Qq_precedence> precedentceList = _setQQSortService.GetQQPrecedenceList(shopId);
           _setQQSortView.ShowView(precedentceList);
        }
        /// <summary>
        /// QQ系统需要指定的层级类目编号
        /// </summary>
        public int SysSortId 
        {
            get
            {
                // Read from the view on each access, so it reflects whatever the view holds at the
                // moment it is read.
                return _setQQSortView.SysSortId;
            }
        }
    }
}
