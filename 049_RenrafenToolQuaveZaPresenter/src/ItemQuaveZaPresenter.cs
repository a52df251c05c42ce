/*
 * Backs the item-edit window. Start stores the item id list, current item and shop, initialises
 * the view with them, embeds the description presenter's control and shows the view. Most other
 * members pass straight through to IItemQuaveZaService, and the parameterless overloads use the
 * item id saved by Start. Description HTML is read and written through DescPresenter, and
 * OnEditDesc opens a separate editor whose result is pushed back into DescPresenter. Closing hides
 * the view and raises ItemEditComplete so listeners can refresh.
 */
using System.Collections.Generic;
using Renrafen.Tool.QuaveZa.IService;
using Renrafen.Tool.QuaveZa.IPresenter;
using Renrafen.Tool.QuaveZa.IView;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;


namespace Renrafen.Tool.QuaveZa.Presenter
{
    public class ItemQuaveZaPresenter : IItemQuaveZaPresenter
    {

        public IItemQuaveZaView _itemQuaveZaView;
        public IItemQuaveZaService _itemQuaveZaService;
        /// <summary>
        /// Replaced wholesale by Start; until then it starts empty rather than null.
        /// </summary>
        private IList<int> _itemIdList = new List<int>();
        /// <summary>
        /// Item id used by the parameterless Get overloads; it stays 0 until Start runs.
        /// </summary>
        private int _itemId;
        private int _shopId;
        private IDescPresenter _descPresenter;
        private IEditDescPresenter _editDescPresenter;
        #region Construct
        public ItemQuaveZaPresenter(IItemQuaveZaView itemQuaveZaView, IItemQuaveZaService itemQuaveZaService)
        {
            _itemQuaveZaView = itemQuaveZaView;
            _itemQuaveZaView.ItemQuaveZaPresenter = this;
            _itemQuaveZaService = itemQuaveZaService;
        }

        public void Start(IList<int> itemIdList, int itemId, int shopId)
        {
            _itemIdList = itemIdList;
            _itemId = itemId;
            _shopId = shopId;
            _itemQuaveZaView.InitData(itemId, _itemIdList, _shopId);
            // DescPresenter is resolved lazily, so the first Start is what creates it.
            _itemQuaveZaView.LoadDescView(DescPresenter.DescView);
            _itemQuaveZaView.ShowView();
        }

        /// <summary>
        /// Resolved through ObjectGetter on first read, unless a caller has already assigned one
        /// through the setter.
        /// </summary>
        public IDescPresenter DescPresenter
        {
            get
            {
                if (_descPresenter == null)
                {
                    _descPresenter = ObjectGetter.GetPresenter<IDescPresenter>();
                }
                return _descPresenter;
            }
            set { _descPresenter = value; }
        }
        public IEditDescPresenter EditDescPresenter
        {
            get {
                if (_editDescPresenter == null)
                {
                    _editDescPresenter = ObjectGetter.GetPresenter<IEditDescPresenter>();
                }
                return _editDescPresenter; 
            }
            set { _editDescPresenter = value; }
        }

        /// <summary>
        /// Delegates to the description presenter, which in turn reads and writes the HTML held in
        /// its own view.
        /// </summary>
        public string BodyHtml
        {
            get { return DescPresenter.BodyHtml; }
            set { DescPresenter.BodyHtml = value; }
        }
        #endregion
        #region IItemQuaveZaPresenter 成员

        public IList<Sp_item> GetSpItemList()
        {
           return _itemQuaveZaService.GetSpItemList();
        }

        /// <summary>
        /// Uses _itemId as stored by Start; called before Start, it asks the service for item 0.
        /// </summary>
        public Sp_item GetSpItem()
        {
            return _itemQuaveZaService.GetSpItem(_itemId);
        }

        public Sp_item GetSpItem(int itemId)
        {
            return _itemQuaveZaService.GetSpItem(itemId);
        }


        public IList<Sp_pictures> GetSppicturesList()
        {
           return _itemQuaveZaService.GetSppicturesList(_itemId);
        }

        public IList<Sp_pictures> GetSppicturesList(int itemId)
        {
            return _itemQuaveZaService.GetSppicturesList(itemId);
        }

        public IList<Sp_sellProperty> GetSpsellPropertyList()
        {
            return _itemQuaveZaService.GetSpsellPropertyList(_itemId);
        }

        public IList<Sp_sellProperty> GetSpsellPropertyList(int itemId)
        {
            return _itemQuaveZaService.GetSpsellPropertyList(itemId);
        }

        public void UpdateSpItem(Sp_item spitem)
        {
           _itemQuaveZaService.UpdateSpItem(spitem);
        }

        /// <summary>
        /// Non-positive item ids return without reaching the service, e.g. itemId 0 saves nothing.
        /// </summary>
        public void UpdateSppictures(IList<Sp_pictures> spPictures, int itemId)
        {
            if (itemId <= 0)
            {
                return;
            }
           _itemQuaveZaService.UpdateSppictures(spPictures, itemId);
        }

        public void UpdateSpsellProperty(Sp_sellProperty spsellProperty)
        {           
            _itemQuaveZaService.UpdateSpsellProperty(spsellProperty);
        }

        public void DeleteSpsellProperty(Sp_sellProperty spsellProperty)
        {
            _itemQuaveZaService.DeleteSpsellProperty(spsellProperty);
        }


        public void DeleteSpSellProToItemId(int itemId)
        {
            _itemQuaveZaService.DeleteSpSellProInfoToItemId(itemId);
        }

        public void InsertSpsellProperty(Sp_sellProperty spsellProperty)
        {
            _itemQuaveZaService.InsertSpsellProperty(spsellProperty);
        }
        #endregion

        /// <summary>
        /// Raised when the edit window closes. QuaveZaCheckItemResultPresenter subscribes to it to
        /// reload its item list.
        /// </summary>
        public event ItemEditCompleteEventHandle ItemEditComplete;

        public void OnClose()
        {
            CloseView();
        }

        /// <summary>
        /// The view is closed first, and then the event is raised with a null list. The null check
        /// skips the raise when nobody has subscribed.
        /// </summary>
        private void CloseView()
        {
            _itemQuaveZaView.CloseView();
            if (ItemEditComplete != null)
            {
                ItemEditComplete(null);
            }
        }

        public Sp_sysSort getSysSort(int itemId)
        {
            return _itemQuaveZaService.getSysSort(itemId);
        }

        public void UpdateSysSort(Sp_sysSort sysSort)
        {
            _itemQuaveZaService.UpdateSysSort(sysSort);
        }

        public Sp_itemContent GetSpitemContent(int itemId)
        {
            return _itemQuaveZaService.GetSpitemContent(itemId);
        }

        public void UpdateSpitemContent(Sp_itemContent itemContent)
        {
            _itemQuaveZaService.UpdateSpitemContent(itemContent);
        }

        /// <summary>
        /// Subscribes the completion handler, then opens the editor seeded with the current
        /// description HTML. When editing completes, the handler writes the edited HTML back into
        /// DescPresenter.
        /// </summary>
        public void OnEditDesc()
        {
            EditDescPresenter.EditComplete += new EditCompleteEventHandle(_editDescPrensent_EditComplete);
            EditDescPresenter.ShowView(DescPresenter.BodyHtml);
        }

        private void _editDescPrensent_EditComplete(string newDesc)
        {
            DescPresenter.BodyHtml = newDesc;
        }
    }
}
