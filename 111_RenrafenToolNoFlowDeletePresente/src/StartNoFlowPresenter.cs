/*
 * Backs the start view of the no-flow delete step. It shows that view and forwards every other
 * request to the main no-flow-delete presenter without adding logic of its own. Those requests are
 * starting the clear, listing items, and deleting everything, the waiting downloads, the item list
 * or the download shop.
 */
using System.Collections.Generic;

using Renrafen.Tool.NoFlowDelete.IPresenter;
using Renrafen.Tool.NoFlowDelete.IView;
using Renrafen.Tool.NoFlowDelete.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.NoFlowDelete.Presenter
{
    public class StartNoFlowPresenter : IStartNoFlowPresenter
    {
        private IStartNoFlowView _startNoFlowView;
        private IMainNoFlowDeletePresenter _mainNoFlowPresenter;
        public StartNoFlowPresenter(IStartNoFlowView startNoFlowView)
        {
            this._startNoFlowView = startNoFlowView;
            this._startNoFlowView.Presenter = this;
        }
        /// <summary>
        /// Resolved lazily from ObjectGetter on first read and then cached; the setter lets a
        /// caller supply its own instance, and setting null makes the next read resolve again.
        /// </summary>
        public IMainNoFlowDeletePresenter MainNoFlowPresenter
        {
            get
            {
                if (_mainNoFlowPresenter == null)
                {
                    _mainNoFlowPresenter = ObjectGetter.GetPresenter<IMainNoFlowDeletePresenter>();
                }
                return _mainNoFlowPresenter;
            }
            set { _mainNoFlowPresenter = value; }
        }
        #region IStartNoFlowPresenter


        /// <summary>
        /// Shows the start view held by this presenter, not a view of the main presenter.
        /// </summary>
        public void ShowMainView()
        {
            this._startNoFlowView.ShowView();
        }

        public void StartClear()
        {
            this.MainNoFlowPresenter.Start();
        }

        public IList<Sp_itemList> GetSpItemList()
        {
            return this.MainNoFlowPresenter.GetSpItemList();
        }

        public void DeleteAll()
        {
            this.MainNoFlowPresenter.DeleteAll();
        }

        public void DeleteWaitDown()
        {
            this.MainNoFlowPresenter.DeleteWaitDown();
        }

        public void DeleteSpItemList()
        {
            this.MainNoFlowPresenter.DeleteSpItemList();
        }

        public Sp_downloadShop GetDownloadShop()
        {
            return this.MainNoFlowPresenter.GetDownloadShop();
        }

        public void DeleteDownloadShop()
        {
            this.MainNoFlowPresenter.DeleteDownloadShop();
        }
        #endregion
    }
}
