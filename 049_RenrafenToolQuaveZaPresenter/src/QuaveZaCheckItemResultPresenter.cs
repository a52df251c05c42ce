/*
 * Shows the result of checking items before upload and routes the user onward. Start binds the
 * check results to a grid and shows the view. OnModifyItem opens the item editor, whose
 * ItemEditComplete event makes this presenter reload the items and refresh the results. NextStep
 * records upload task details and starts the upload, and OnBeforeStep returns to the
 * detail-processing step. Collaborators are resolved lazily through ObjectGetter and cached, and
 * the editor's event is subscribed only when the editor is first resolved.
 */
using System.Collections.Generic;
using Renrafen.Tool.QuaveZa.IService;
using Renrafen.Tool.QuaveZa.IPresenter;
using Renrafen.Tool.QuaveZa.IView;
using Renrafen.Tool.QuaveZa.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.QuaveZa.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.QuaveZa.Presenter
{
    public class QuaveZaCheckItemResultPresenter : IQuaveZaCheckItemResultPresenter
    {
        private IQuaveZaCheckItemResultView _quaveZaCheckItemResultView;
        private IItemQuaveZaPresenter _itemQuaveZaPresenter;
        private IQuaveZaTransDetailResultService _quaveZaTransDetailResultService;
        private IQuaveZaTransDetailResultPresenter _quaveZaTransDetailResultPresenter;
        private IOperateService _operateService;
        private IQuaveZaUploadResultPresenter _quaveZaUploadResultPresenter;

        #region Construct
        public QuaveZaCheckItemResultPresenter(IQuaveZaCheckItemResultView quaveZaCheckItemResultView)
        {
            _quaveZaCheckItemResultView = quaveZaCheckItemResultView;
            _quaveZaCheckItemResultView.QuaveZaCheckItemResultPresenter = this;
        }

        /// <summary>
        /// The completion handler is attached inside the null check, so it is subscribed once per
        /// resolved editor rather than on every read.
        /// </summary>
        public IItemQuaveZaPresenter ItemQuaveZaPresenter
        {      
            get{
                if (_itemQuaveZaPresenter == null)
                {
                    _itemQuaveZaPresenter = ObjectGetter.GetPresenter<IItemQuaveZaPresenter>();
                    _itemQuaveZaPresenter.ItemEditComplete += new ItemEditCompleteEventHandle(_itemQuaveZaPresenter_ItemEditComplete);
                }
                return _itemQuaveZaPresenter; 
            }
        }
        public IQuaveZaTransDetailResultService QuaveZaTransDetailResultService
        {
            get 
            {               
                if(_quaveZaTransDetailResultService == null)
                {
                    // Services are resolved through GetService, unlike the presenters, which use
                    // GetPresenter.
                    _quaveZaTransDetailResultService = ObjectGetter.GetService<IQuaveZaTransDetailResultService>();                    
                }
                    return _quaveZaTransDetailResultService; 
            }
        }
        public IQuaveZaTransDetailResultPresenter QuaveZaTransDetailResultPresenter
        {
            get 
            {
                if (_quaveZaTransDetailResultPresenter == null)
                {
                    _quaveZaTransDetailResultPresenter = ObjectGetter.GetPresenter<IQuaveZaTransDetailResultPresenter>();
                }
                return _quaveZaTransDetailResultPresenter; 
            }
            set { _quaveZaTransDetailResultPresenter = value; }
        }

        public IOperateService OperateService
        {
            set { _operateService = value; }
            get
            {
                if (_operateService == null)
                {
                    _operateService = ObjectGetter.GetService<IOperateService>();                 
                }
                return _operateService;
            }
        }
       
        public IQuaveZaUploadResultPresenter QuaveZaUploadResultPresenter
        {
            get
            {
                if (_quaveZaUploadResultPresenter == null)
                {
                    _quaveZaUploadResultPresenter = ObjectGetter.GetPresenter<IQuaveZaUploadResultPresenter>();
                }
                return _quaveZaUploadResultPresenter;
            }
        }
        #endregion

        #region IQuaveZaCheckItemResultPresenter 成员

        public void Start(IList<QuaveZaCheckItemResultViewEntity> quaveZaCheckItemResultList)
        {
           _quaveZaCheckItemResultView.BindGridView(quaveZaCheckItemResultList, true);
           _quaveZaCheckItemResultView.ShowView();
        }

        public void OnModifyItem(IList<int> itemIdList, int itemId, int shopId)
        {
            ItemQuaveZaPresenter.Start(itemIdList, itemId, shopId);
        }

        /// <summary>
        /// Upload task details are inserted from the check results first; only after that does the
        /// upload step start.
        /// </summary>
        public void NextStep(Dictionary<int, Dictionary<int, string>> sourceItemIdAndShopItemIdCheckItemResult)
        {
            QuaveZaUploadResultPresenter.InsertUploadTaskDetail(sourceItemIdAndShopItemIdCheckItemResult);
            QuaveZaUploadResultPresenter.Start();
        }

        /// <summary>
        /// Stepping back re-runs the detail-processing presenter's Start.
        /// </summary>
        public void OnBeforeStep()
        {
            QuaveZaTransDetailResultPresenter.Start();
        }
        #endregion

        /// <summary>
        /// The passed list is not read, and the editor passes null anyway. Items are reloaded from
        /// the detail-result service instead. A null or empty result leaves the grid as it was.
        /// </summary>
        private void _itemQuaveZaPresenter_ItemEditComplete(IList<int> modifyItemIdList)
        {
            IList<Sp_item> spItemList = QuaveZaTransDetailResultService.GetSpItemList();
            if (spItemList != null && spItemList.Count > 0)
            {
                _quaveZaCheckItemResultView.RefreshCheckItemResult(spItemList);
            }
        }

        /// <summary>
        /// Returns 0 for a null or empty list and its Count otherwise, e.g. three items give 3.
        /// Reading ItemQuaveZaPresenter here also resolves the editor and subscribes its event if
        /// that has not happened yet.
        /// </summary>
        public int GetSpItemCount()
        {
            int count = 0;
            IList<Sp_item> list = ItemQuaveZaPresenter.GetSpItemList();
            if (list != null && list.Count > 0)
            {
                count = list.Count;
            }
            return count;
        }

    }
}
