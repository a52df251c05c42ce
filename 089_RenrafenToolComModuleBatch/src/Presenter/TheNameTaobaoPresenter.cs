/*
 * Connects a name-optimization view to its service. The constructor registers this presenter on
 * the view. Start copies ToolCode into the service, loads view entities for the chosen item ids,
 * initialises the view with them and shows it. The SaveChange overloads hand edited items straight
 * to the service.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    public class TheNameTaobaoPresenter: CommonBasePresenter, ITheNameTaobaoPresenter
    {
        private ITheNameTaobaoService _theNameTaobaoService;
        private ITheNameTaobaoView _theNameTaobaoView;

        public TheNameTaobaoPresenter(ITheNameTaobaoService theNameTaobaoService
            , ITheNameTaobaoView theNameTaobaoView)
        {
            _theNameTaobaoService=theNameTaobaoService;
            _theNameTaobaoView = theNameTaobaoView;
            // Gives the view a reference back to this presenter so it can reach the presenter's
            // methods.
            _theNameTaobaoView.TheNameTaobaoPresenter = this;
        }

        /// <summary>
        /// 根据选择的产品显示名称优化页面
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public IList<BatchItemViewEntity> OptimizationName(List<int> itemIdList)
        {
            return _theNameTaobaoService.OptimizationName(itemIdList);
        }

        /// <summary>
        /// 展示产品命名优化页面
        /// </summary>
        /// <param name="itemIdList"></param>
        public DialogResult Start(List<int> itemIdList,int sysId)
        {
            // ToolCode, inherited from CommonBasePresenter, is copied first so the service already
            // has it when OptimizationName runs.
            _theNameTaobaoService.ToolCode = ToolCode;
            var batchItemViewEntity = OptimizationName(itemIdList);
            _theNameTaobaoView.IntialView(batchItemViewEntity, itemIdList, sysId);
            // The DialogResult from ShowView becomes Start's own return value.
            return _theNameTaobaoView.ShowView();
        }

        public void SaveChange(IList<Sp_item> itemList)
        {
             _theNameTaobaoService.SaveChange(itemList);
        }

        /// <summary>
        /// This overload also carries Sp_alibabaItem rows and sysId, all passed unchanged to the
        /// service.
        /// </summary>
        public void SaveChange(IList<Sp_item> itemList, IList<Sp_alibabaItem> alibabaItem, int sysId)
        {
            _theNameTaobaoService.SaveChange(itemList,alibabaItem,sysId);
        }

        
    }
}
