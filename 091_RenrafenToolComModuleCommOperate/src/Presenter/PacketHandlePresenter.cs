/*
 * Drives the choose-shop and choose-action page of the packet tool. Start records a ChooseShop
 * step and initialises the view. OnNext saves the chosen action in user config. For the three
 * export actions it records a step with no shop and the matching platform. For any other action it
 * needs an existing shop: it records a step for that shop, refreshes the shop's base data and adds
 * a transfer record. Either way it then starts the category-mapping page for the platform.
 * OnRestart and OnBeforeStep pass on to the tool's ToolOperate.
 */
using System;
using System.Collections.Generic;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;

namespace Renrafen.Tool.ComModule.CommOperate.Presenter
{
    /// <summary>
    /// 数据包处理（打包转换工具的选择店铺/选择操作）页面控制器：导出时不需要店铺，上传或导入时需要目标店铺；
    /// 之后进入类目转换。
    /// </summary>
    public class PacketHandlePresenter : CommonBasePresenter, IPacketHandlePresenter
    {
        private IPacketHandleView _packetHandleView;
        private IOperateService _operationService;
        private ICommonService _commonService;
        private IShopData _shopData;
        private ISetTransSortPresenter _setTransSortPresenter;

        public PacketHandlePresenter(IPacketHandleView packetHandleView, IOperateService operationService,
            ICommonService commonService, IShopData shopData)
        {
            _shopData = shopData;
            _packetHandleView = packetHandleView;
            // The view gets a back-reference to this presenter so it can call it.
            _packetHandleView.Present = this;
            _operationService = operationService;
            _commonService = commonService;
            RegisterService(_operationService);
            RegisterService(_commonService);
        }

        /// <summary>
        /// 类目转换页面，第一次用时取得并给出工具编码
        /// </summary>
        public ISetTransSortPresenter SetTransSortPresenter
        {
            get
            {
                if (_setTransSortPresenter == null)
                {
                    _setTransSortPresenter = ObjectGetter.GetPresenter<ISetTransSortPresenter>();
                    // ToolCode is copied once, at creation. A presenter assigned through the
                    // setter keeps whatever ToolCode it already has.
                    _setTransSortPresenter.ToolCode = this.ToolCode;
                }
                return _setTransSortPresenter;
            }
            set
            {
                _setTransSortPresenter = value;
            }
        }

        /// <summary>
        /// 保存“选择店铺”步骤并显示页面
        /// </summary>
        public void Start()
        {
            OperationData lastStep = _operationService.GetLastStep();
            // On a first run there is no step yet, so a new one is made for the logged-in user.
            // Otherwise the last step is reused and overwritten with ChooseShop.
            if (lastStep == null)
            {
                lastStep = new OperationData();
                lastStep.RenrafenUserName = CurrentLoginUser.UserName;
            }
            lastStep.Option = (int)OperationResultCodeEnum.ChooseShop;
            lastStep.ModifyTime = DateTime.Now;
            _operationService.AddStep(lastStep);
            _packetHandleView.InitialView();
        }

        /// <summary>
        /// 指定平台的店铺列表（带平台图标）
        /// </summary>
        public IList<BeanWithImg> GetBeanWithImgListToSysId(int sysId)
        {
            return _shopData.GetShopBeanImgsBySys(new int[] { sysId });
        }

        /// <summary>
        /// 添加店铺；成功后重新绑定该平台的店铺列表
        /// </summary>
        public void AddNewShop(int sysId)
        {
            // A positive sysId adds a shop for that platform, and any other value adds a shop of
            // any platform. The list is then re-read with the same sysId.
            bool result = sysId > 0 ? _shopData.AddNewShopBySys(new int[] { sysId }) : _shopData.AddNewShop();
            if (!result)
            {
                // When adding returns false, the view keeps its current list.
                return;
            }
            IList<BeanWithImg> list = _shopData.GetShopBeanImgsBySys(new int[] { sysId });
            if (list != null)
            {
                _packetHandleView.AddNewShopAndBind(list);
            }
        }

        /// <summary>
        /// 数据包中的商品是否带有图片
        /// </summary>
        public bool CheckItemsIsPics()
        {
            // Any picture row in the packet counts; a null or empty table gives false.
            IList<Sp_pictures> pictures = _commonService.GetAllSppictures();
            return pictures != null && pictures.Count > 0;
        }

        /// <summary>
        /// 下一步：导出（不需要店铺）或上传/导入到所选店铺，记录步骤与迁移记录后进入类目转换
        /// </summary>
        public void OnNext(int shopId, ChooseActionEnum action)
        {
            // The action is stored as its integer value before any check, so it is saved even when
            // shopId later proves invalid.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "DefaultConfig", "ExportOrFenxiao", ((int)action).ToString());
            bool needCorrect;
            List<int> itemIdList;
            // Export actions need no target shop, so shopId is ignored on this path.
            if (action == ChooseActionEnum.ExportTaobao || action == ChooseActionEnum.ExportPaipai || action == ChooseActionEnum.ExportAlibaba)
            {
                OperationData opData = new OperationData();
                opData.ShopId = 0;
                opData.ShopName = string.Empty;
                opData.RenrafenUserName = CurrentLoginUser.UserName;
                // The platform follows the export kind: ExportPaipai gives Paipai, ExportAlibaba
                // gives Alibaba, and ExportTaobao gives Taobao.
                opData.SysId = action == ChooseActionEnum.ExportPaipai ? (int)ShopSysEnum.Paipai
                    : (action == ChooseActionEnum.ExportAlibaba ? (int)ShopSysEnum.Alibaba : (int)ShopSysEnum.Taobao);
                opData.Option = (int)OperationResultCodeEnum.ChooseAction;
                opData.ModifyTime = DateTime.Now;
                opData.Action = (int)action;
                _operationService.AddStep(opData);
                // Export transfer records use shop 0.
                _commonService.AddTransferRecord(opData.SysId, 0, out needCorrect, out itemIdList);
                SetTransSortPresenter.SysId = opData.SysId;
                // SysId is set before Start, so the category page opens for the export platform.
                SetTransSortPresenter.Start();
                return;
            }
            // A non-positive shopId or an unknown shop ends OnNext silently, and no step is
            // recorded.
            if (shopId <= 0)
            {
                return;
            }
            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return;
            }
            OperationData step = new OperationData();
            step.ShopId = shop.Id;
            step.ShopName = shop.Name;
            step.SysId = shop.Sysid;
            step.Action = (int)action;
            // The user name comes from the shop record, not from the current login.
            step.RenrafenUserName = shop.Sszgusername;
            // This path records ChooseShop as the step option, while exports record ChooseAction.
            step.Option = (int)OperationResultCodeEnum.ChooseShop;
            step.ModifyTime = DateTime.Now;
            _operationService.AddStep(step);
            // The shop's base data is refreshed before the transfer record is added and category
            // mapping starts.
            ToolServer.ShopData.RefreshShopBaseData(shopId);
            _commonService.AddTransferRecord(shop.Sysid, shopId, out needCorrect, out itemIdList);
            SetTransSortPresenter.SysId = shop.Sysid;
            SetTransSortPresenter.Start();
        }

        public void OnRestart()
        {
            // Nothing happens when no ToolOperate exists for this ToolCode; the same holds for
            // OnBeforeStep.
            ToolOperate toolOperate = ToolInfo.GetToolOperate(ToolCode);
            if (toolOperate != null)
            {
                toolOperate.ReStart();
            }
        }

        public void OnBeforeStep()
        {
            ToolOperate toolOperate = ToolInfo.GetToolOperate(ToolCode);
            if (toolOperate != null)
            {
                toolOperate.LastStep();
            }
        }
    }
}
