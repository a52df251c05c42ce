/*
 * Runs the shop-choosing step for Alibaba: Start records the step and fills the view with Alibaba
 * shops, and OnNext reports usage, saves the chosen action and passes control to a follow-on
 * presenter. AddNewShop adds shops and appends them to the view, while OnRestart and OnBeforeStep
 * hand off to the tool's operate object for this ToolCode. The two follow-on presenters are
 * created on first use and cached in fields, so later calls reuse the same instances and whatever
 * SysId they last received. The constructor links the view back to this presenter and registers
 * the injected services with the base presenter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.Service;

namespace Renrafen.Tool.ComModule.CommOperate.Presenter
{
    public class ChooseShopForAlibabaPresenter : CommonBasePresenter, IChooseShopForAlibabaPresenter
    {
        private IShopData _shopData;
        private IChooseShopViewForAlibabaView _chooseShopView;
        private IOperateService _operationService;
        public ISpItemService _spItemService = null;
        public ICommonService _commonService = null;
        public ISpUploadTaskDetailService _spUploadService = null;
        private ISetTransSortPresenter _setTransSortPresenter;
        private ITransDetailPresenter _transDetailPresenter;

        #region Ioc

        public ISetTransSortPresenter SetTransSortPresenter
        {
            get 
            {
                if (_setTransSortPresenter == null)
                {
                    // Created on first read only, and ToolCode is copied at that moment. An
                    // instance supplied through the setter keeps its own ToolCode.
                    _setTransSortPresenter = ObjectGetter.GetPresenter<ISetTransSortPresenter>();
                    _setTransSortPresenter.ToolCode = this.ToolCode;
                }
                return _setTransSortPresenter; 
            }
            set { _setTransSortPresenter = value; }
        }

        public ITransDetailPresenter TransDetailPresenter
        {
            get 
            {
                if (_transDetailPresenter == null)
                {
                    _transDetailPresenter = ObjectGetter.GetPresenter<ITransDetailPresenter>();
                    _transDetailPresenter.ToolCode = this.ToolCode;
                }
                return _transDetailPresenter; 
            }
            set { _transDetailPresenter = value; }
        }

        #endregion

        public ChooseShopForAlibabaPresenter(IChooseShopViewForAlibabaView chooseShopView,
            IOperateService operateSerice,ISpItemService spItemService,
            ICommonService commonService,ISpUploadTaskDetailService uploadService,IShopData shopData)
        {
            this._shopData = shopData;
            this._chooseShopView = chooseShopView;
            this._operationService = operateSerice;
            // The view needs this back-reference so that its events reach this presenter.
            this._chooseShopView.Presenter = this;
            this._spItemService = spItemService;
            this._commonService = commonService;
            this._spUploadService = uploadService;
            this.RegisterService(_operationService);
            this.RegisterService(_spItemService);
            this.RegisterService(_commonService);
            this.RegisterService(_spUploadService);
        }

        UserControl IChooseShopForAlibabaPresenter.ChooseShopForAlibabaView
        {
            get
            {
                // The cast gives null if the view is not a UserControl.
                return this._chooseShopView as UserControl;
            }
        }

        public void Start()
        {
            // If a last step exists, it is reused with only Option switched to ECHOOSESHOP, and
            // its other fields are kept, including ModifyTime. Otherwise a fresh step is stamped
            // with the current time and the logged-in user.
            OperationData step = this._operationService.GetLastStep();
            if (step != null)
            {
                step.Option = OperationSteps.ECHOOSESHOP.GetHashCode();
            }
            else
            {
                step = new OperationData();
                step.ModifyTime = DateTime.Now;
                step.Option = OperationSteps.ECHOOSESHOP.GetHashCode();
                step.RenrafenUserName = CurrentLoginUser.UserName;
            }
            this._operationService.AddStep(step);
            // Only shops of the Alibaba system are listed. A null list leaves the view unbound,
            // but InitialView still runs.
            IList<BeanWithImg> bwi = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { 
                ShopSysEnum.Alibaba.GetHashCode()
            });
            if (bwi != null)
            {
                _chooseShopView.BindShopList(bwi);
            }


            this._chooseShopView.InitialView();

        }

        /// <summary>
        /// Handles the user's choice on this step. Usage is reported first, for every action; only
        /// ExportAlibaba and ToLorraroAlibaba go on to record a step and open a next step, and any
        /// other action does nothing more.
        /// </summary>
        public void OnNext(int shopId, ChooseActionEnum action)
        {
            // Usage is reported before the action is checked. ToLorraroAlibaba has no case in
            // UpdateUse, so it reports empty names.
            this.UpdateUse(action);
            if (action == ChooseActionEnum.ExportAlibaba)
            {
                // The chosen action is stored as its integer value under ExportOrFenxiao,
                // alongside the other DefaultConfig settings.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "DefaultConfig", "ExportOrFenxiao", ((int)action).ToString());
                OperationData step = new OperationData();
                // The export step is not tied to a shop: ShopId is 0, ShopName is empty, and
                // ModifyTime is left unset.
                step.ShopId = 0;
                step.ShopName = string.Empty;
                step.RenrafenUserName = CurrentLoginUser.UserName;
                step.SysId = ShopSysEnum.Alibaba.GetHashCode();
                step.Option = OperationSteps.ECHOOSESHOP.GetHashCode();
                step.Action = (int)action;
                _operationService.AddStep(step);

                bool hasZc;
                List<int> SpItemIdZc;
                // The transfer record gets the Alibaba system id and the shopId that was passed
                // in, even though the step itself has ShopId 0. Only hasZc is used afterwards; the
                // returned item id list is ignored.
                _commonService.AddTransferRecord(step.SysId, shopId, out hasZc, out SpItemIdZc);

                // When hasZc is true, the detail presenter opens; otherwise the sort presenter
                // does. Both get the Alibaba SysId before Start.
                if(hasZc)
                {
                    TransDetailPresenter.SysId = ShopSysEnum.Alibaba.GetHashCode();
                    TransDetailPresenter.Start();
                }
                else
                {
                    SetTransSortPresenter.SysId = ShopSysEnum.Alibaba.GetHashCode();
                    SetTransSortPresenter.Start();
                }
                
            }
            else if (action == ChooseActionEnum.ToLorraroAlibaba)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "DefaultConfig", "ExportOrFenxiao", ((int)action).ToString());
                // If no shop matches shopId, the method stops here. The config value and the usage
                // report have already been written.
                var shopItem = ToolServer.ShopData.GetShopById(shopId);
                if (shopItem != null)
                {
                    SaveOperation(shopItem, (int)action);
                    ToolServer.ShopData.RefreshShopBaseData(shopId);

                    bool hasZc;
                    List<int> SpItemIdZc;
                    // This path uses the shop's own Sysid rather than the Alibaba constant.
                    _commonService.AddTransferRecord(shopItem.Sysid,shopId, out hasZc, out SpItemIdZc);

                    // SysId is not assigned on this path, so the cached presenter keeps whatever
                    // SysId it last held. The hasZc result is also not consulted.
                    SetTransSortPresenter.Start();
                }
            }

        }

        public void AddNewShop(int sysId)
        {
            bool addStatus = false;
            // A positive sysId adds shops of that system. Zero or a negative value falls back to
            // the generic add.
            if(sysId > 0)
            {
                addStatus = _shopData.AddNewShopBySys(new int[]{sysId});
            }
            else
            {
                addStatus = _shopData.AddNewShop();               
            }
            // A failed add leaves the view untouched.
            if (!addStatus)
            {
                return;
            }
            // The list is requested for the same sysId as the add, including when it was 0 or
            // negative.
            IList<BeanWithImg> bwi = _shopData.GetShopBeanImgsBySys(new int[] { sysId});
            if (bwi != null)
            {
                _chooseShopView.AddNewShopAndBind(bwi);
            }
        }

        public void OnRestart()
        {
            // If no operate object is found for this ToolCode, the call does nothing.
            var toolOperate = ToolInfo.GetToolOperate(this.ToolCode);

            if (toolOperate != null)
            {
                toolOperate.ReStart();
            }
        }

        public void OnBeforeStep()
        {
            var toolOperate = ToolInfo.GetToolOperate(this.ToolCode);

            if (toolOperate != null)
            {
                toolOperate.LastStep();
            }
        }

        /// <summary>
        /// 更新功能使用情况
        /// </summary>
        /// <param name="action"></param>
        private void UpdateUse(ChooseActionEnum action)
        {
            // Both strings stay empty for any action without a case, and the upload below still
            // happens with those empty values.
            string funName = string.Empty;
            string remark = string.Empty;

            switch (action)
            {
                case ChooseActionEnum.ExportTaobao:
                    // The name is ToolCode followed by a suffix. For example, if ToolCode prints
                    // as T, ExportTaobao gives "T_ExportTaobao", and the remark is the same text.
                    funName = this.ToolCode.ToString() + "_ExportTaobao";
                    remark = funName;
                    break;
                case ChooseActionEnum.UploadTaobao:
                    funName = this.ToolCode.ToString() + "_UploadTaobao";
                    remark = funName;
                    break;
                case ChooseActionEnum.ExportPaipai:
                    funName = this.ToolCode.ToString() + "_ExportPaipai";
                    remark = funName; break;
                case ChooseActionEnum.UploadPaipai:
                    funName = this.ToolCode.ToString() + "_UploadPaipai";
                    remark = funName;
                    break;
                case ChooseActionEnum.ToRenrafenTaobao:
                    funName = this.ToolCode.ToString() + "_ToRenrafenTaobao";
                    remark = funName; break;
                case ChooseActionEnum.ToRenrafenPaipai:
                    funName = this.ToolCode.ToString() + "_ToRenrafenPaipai";
                    remark = funName; break;
                case ChooseActionEnum.ExportAlibaba:
                    funName = this.ToolCode.ToString() + "_ExportAlibaba";
                    remark = funName; break;
                case ChooseActionEnum.ToLorraroTaobao:
                    funName = this.ToolCode.ToString() + "_ToLorraroTaobao";
                    remark = funName;
                    break;
                case ChooseActionEnum.ToLorraroPaipai:
                    funName = this.ToolCode.ToString() + "_ToLorraroPaipai";
                    remark = funName; break;
                default:
                    break;
            }

            // The report is sent once per OnNext call, stamped with the current time.
            ToolServer.RenrafenData.UploadFunUse(funName, remark, 0, true, DateTime.Now);
        }

        private void SaveOperation(Sys_shop shop, int action)
        {
            // The step is built entirely from the shop record. The user name comes from the shop's
            // Sszgusername, not from the logged-in user, and ModifyTime is set to now.
            OperationData step = new OperationData();
            step.ShopId = shop.Id;
            step.Action = action;
            step.ShopName = shop.Name;
            step.RenrafenUserName = shop.Sszgusername;
            step.SysId = shop.Sysid;
            step.Option = OperationSteps.ECHOOSESHOP.GetHashCode();
            step.ModifyTime = DateTime.Now;
            _operationService.AddStep(step);
        }
    }
}
