/*
 * Runs the Paipai batch edit of item location. BatchItem loads the selected items and opens the
 * main view, "choose" opens a province/city tree view, and confirming there stores the chosen pair
 * and shows its name. Preview writes the city onto every row, and save asks for confirmation,
 * calls the service, closes the view and raises SaveEnd. The chosen province and city are fields
 * shared by all handlers, so preview and save depend on an earlier confirm in the tree view, and
 * reset clears them.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 拍拍批量修改商品所在地
    /// </summary>
    internal class AddressPaipaiPresenter : CommonBasePresenter, IAddressPaipaiPresenter
    {
        private IAddressPaipaiService _addressPaipaiService;
        private IAddressPaipaiView _addressPaipaiView;

        /// <summary>
        /// 选择省市的视图，点击"选择"时打开
        /// </summary>
        private IAddress_AddressTreePaipaiView _addressTreeView;

        /// <summary>
        /// 选中的省
        /// </summary>
        private Sys_sysAddress _provinceAddress;

        /// <summary>
        /// 选中的市
        /// </summary>
        private Sys_sysAddress _cityAddress;

        public AddressPaipaiPresenter(IAddressPaipaiService addressPaipaiService, IAddressPaipaiView addressPaipaiView)
        {
            _addressPaipaiService = addressPaipaiService;
            RegisterService(_addressPaipaiService);
            _addressPaipaiView = addressPaipaiView;
            // Points the view back at this presenter so the view can call the handlers below.
            _addressPaipaiView.AddressPaipaiPresenter = this;
        }

        #region IAddressPaipaiPresenter 成员

        /// <summary>
        /// 点击"选择"：打开省市列表
        /// </summary>
        public void OnBtnChooseClick()
        {
            // Addresses are stored per system, so the Paipai system ID selects this platform's
            // province and city data.
            int sysId = DataConvert.ToInt(SysEnum.Batch_Paipai);
            // Parent ID 0 returns the top-level entries, which are used here as the province list.
            IList<Sys_sysAddress> provinceList = ToolServer.BaseData.GetAddressBySysIdAndParentId(sysId, 0);
            IList<Sys_sysAddress> cityList = new List<Sys_sysAddress>();
            // A null province list skips the loop, and the tree view still receives an empty city
            // list.
            if (provinceList != null)
            {
                foreach (Sys_sysAddress province in provinceList)
                {
                    // This makes one lookup per province; for example, 30 provinces cost 31 calls
                    // in total, and the cities of every province end up in one flat list.
                    IList<Sys_sysAddress> children = ToolServer.BaseData.GetAddressBySysIdAndParentId(sysId, province.Id);
                    // A province without children is skipped instead of stopping the load.
                    if (children == null)
                    {
                        continue;
                    }
                    foreach (Sys_sysAddress city in children)
                    {
                        cityList.Add(city);
                    }
                }
            }
            // A new tree view is fetched on every click and kept in _addressTreeView so the OK and
            // close handlers can close it; the presenter is set before InitView so the view can
            // already call back.
            _addressTreeView = ObjectGetter.GetView<IAddress_AddressTreePaipaiView>();
            _addressTreeView.AddressPaipaiPresenter = this;
            _addressTreeView.InitView(provinceList, cityList);
        }

        /// <summary>
        /// 省市列表点击"确定"
        /// </summary>
        public void OnBtnOKClickForAddressTreeView(Sys_sysAddress provinceAddress, Sys_sysAddress cityAddress)
        {
            // Both selections are required; if either is missing, the tree view stays open and any
            // earlier choice is kept.
            if (provinceAddress == null || cityAddress == null)
            {
                return;
            }
            _provinceAddress = provinceAddress;
            _cityAddress = cityAddress;
            // The text is set only after both fields are assigned, because GetAddressName reads
            // them.
            _addressPaipaiView.SetAddressText(GetAddressName());
            OnBtnCloseClickForAddressTreeView();
        }

        public void OnBtnCloseClickForAddressTreeView()
        {
            // Guards the case where close is called before any tree view has been opened.
            if (_addressTreeView != null)
            {
                _addressTreeView.CloseView();
            }
        }

        public void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string address)
        {
            // Clears any earlier error first, so a successful preview leaves no old message
            // behind.
            _addressPaipaiView.ShowError(string.Empty);
            if (list == null || list.Count <= 0)
            {
                return;
            }
            // Only the city is checked here, while save also requires the province; address is the
            // text currently shown in the view.
            if (string.IsNullOrEmpty(address) || _cityAddress == null)
            {
                _addressPaipaiView.ShowError("请选择所在地");
                return;
            }
            foreach (BatchItemViewEntity itemView in list)
            {
                // Each row gets the city's own name, not the combined "province city" text that
                // the view displays.
                itemView.EditedValue = _cityAddress.Address;
                itemView.EditState = EditStateEnum.Success;
            }
            _addressPaipaiView.RrefreshList(list);
        }

        public void OnBtnResetClick(IList<BatchItemViewEntity> list)
        {
            // The selection is cleared even when the list is empty, so a later preview or save
            // will ask for a location again.
            _provinceAddress = null;
            _cityAddress = null;
            _addressPaipaiView.SetAddressText(string.Empty);
            if (list == null || list.Count <= 0)
            {
                return;
            }
            foreach (BatchItemViewEntity itemView in list)
            {
                // Rows go back to no edited value and state None, which undoes a preview.
                itemView.EditedValue = string.Empty;
                itemView.EditState = EditStateEnum.None;
            }
            _addressPaipaiView.RrefreshList(list);
        }

        public void OnBtnSaveClick(IList<BatchItemViewEntity> list, string address)
        {
            // A missing or empty list exits silently, with no message.
            if (list == null || list.Count <= 0)
            {
                return;
            }
            // Save needs the display text plus both province and city; the same message appears
            // both as a box and as the inline error.
            if (string.IsNullOrEmpty(address) || _provinceAddress == null || _cityAddress == null)
            {
                _addressPaipaiView.ShowMsgBox("请选择所在地");
                _addressPaipaiView.ShowError("请选择所在地");
                return;
            }
            // Only OK continues; any other result leaves the view open with nothing saved.
            DialogResult dr = _addressPaipaiView.ShowBesureMsgBox("您确定要批量修改所在地？");
            if (!dr.Equals(DialogResult.OK))
            {
                return;
            }
            // The view is closed and SaveEnd is raised only after Save returns, so an exception
            // from Save leaves the view open and raises no event.
            _addressPaipaiService.Save(list, _provinceAddress, _cityAddress);
            _addressPaipaiView.CloseView();
            if (SaveEnd != null)
            {
                // Reports the Paipai location edit type so that the listener can tell which batch
                // edit finished.
                SaveEnd(BatchEditTypeEnum.BatchEdit_City_Paipai);
            }
        }

        public void OnBtnCancelClick()
        {
            _addressPaipaiView.CloseView();
        }

        #endregion

        #region IBatchItemPresenter 成员

        /// <summary>
        /// The editValue from the menu is not used; the location always comes from the tree view.
        /// </summary>
        public void BatchItem(IList<int> itemIds, string editValue)
        {
            if (itemIds == null || itemIds.Count <= 0)
            {
                return;
            }
            // If the service returns no entities, nothing is shown.
            IList<BatchItemViewEntity> viewEntityList = _addressPaipaiService.GetViewEntityList(itemIds);
            if (viewEntityList == null || viewEntityList.Count <= 0)
            {
                return;
            }
            // Rows are loaded before the view is shown, and the heading carries the count, for
            // example 5 when five entities come back.
            _addressPaipaiView.RrefreshList(viewEntityList);
            _addressPaipaiView.ShowView("您当前批量修改" + viewEntityList.Count + "个商品");
        }

        public event SaveEndEventHandle SaveEnd;

        #endregion

        /// <summary>
        /// 所在地的显示名称，如"浙江 杭州"
        /// </summary>
        private string GetAddressName()
        {
            // Callers reach this only after both fields are set. A matching Id means one entry was
            // picked as both province and city, so its name is shown once; otherwise the two names
            // are joined with a space.
            if (_provinceAddress.Id == _cityAddress.Id)
            {
                return _provinceAddress.Address;
            }
            return _provinceAddress.Address + " " + _cityAddress.Address;
        }
    }
}
