/*
 * Runs the shop-choosing step of a tool wizard and routes to the next step. The constructor
 * attaches itself to the view and registers its services with the base presenter. Start records a
 * ChooseShop step and binds the shop list for system 1 to the view. OnNext reports usage and
 * rewrites every item's picture rows to the configured index range. It then branches on the
 * action: export, distribution and one-key actions record a step without a shop and build transfer
 * records. Upload actions need an existing shop. Each route ends in one of two child presenters,
 * which are created lazily and share this ToolCode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;

using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.CommonUtil;
using SysEnum = Renrafen.Tool.ComModule.Export.ViewEntity.SysEnum;


namespace Renrafen.Tool.ComModule.CommOperate.Presenter
{
    /// <summary>
    /// 选择店铺页面控制器
    /// </summary>
    public class ChooseShopPresenter : CommonBasePresenter, IChooseShopPresenter
    {
        /// <summary>
        /// Used only by AddNewShop; Start reads the shop list from ToolServer.ShopData instead.
        /// </summary>
        private IShopData _shopData = null;

        private IChooseShopView _chooseShopView;
        private IOperateService _operationService;
        public ISpItemService _spItemService;
       public ICommonService _commonService;
       public ISpUploadTaskDetailService _spUploadService;

        /// <summary>
        /// Setting the view's Presenter to this lets view events reach OnNext and the other
        /// handlers. The services go to the base through RegisterService in the same order they are
        /// stored.
        /// </summary>
        public ChooseShopPresenter(
            IChooseShopView chooseShopView,
            IOperateService operateSerice,
            ISpItemService spItemService,
            ICommonService commonService,
            ISpUploadTaskDetailService uploadService,
            IShopData shopData)
        {
            _shopData = shopData;
            this._chooseShopView = chooseShopView;
            this._operationService = operateSerice;
            this._chooseShopView.Presenter = this;
            this._spItemService = spItemService;
            this._commonService = commonService;
            this._spUploadService = uploadService;


            this.RegisterService(_operationService);
            this.RegisterService(_spItemService);
            this.RegisterService(_commonService);
            this.RegisterService(_spUploadService);
        }
        /// <summary>
        /// Backing field for the lazy property below; the setter writes it directly.
        /// </summary>
        private ISetTransSortPresenter _setTransSortPresenter;
        /// <summary>
        /// Created through ObjectGetter on first read and handed this presenter's ToolCode at that
        /// moment. A value assigned through the setter keeps whatever ToolCode it already has, and
        /// a later change to this ToolCode does not reach an instance that already exists.
        /// </summary>
        public ISetTransSortPresenter SetTransSortPresenter
        {
            get
            {
                if (_setTransSortPresenter == null)
                {
                    _setTransSortPresenter = ObjectGetter.GetPresenter<ISetTransSortPresenter>();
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
        /// Backing field for ExportPackagePresenter; nothing else in this class reads it.
        /// </summary>
        private IExportPackagePresenter _exportPackagePresenter;
        /// <summary>
        /// Lazy like SetTransSortPresenter: the first get resolves it through ObjectGetter and
        /// copies ToolCode, and later gets return the same instance.
        /// </summary>
        public IExportPackagePresenter ExportPackagePresenter
        {
            get
            {
                if (_exportPackagePresenter == null)
                {
                    _exportPackagePresenter = ObjectGetter.GetPresenter<IExportPackagePresenter>();
                    _exportPackagePresenter.ToolCode = this.ToolCode;
                }
                return _exportPackagePresenter;
            }
            set
            {
                _exportPackagePresenter = value;
            }

        }
        /// <summary>
        /// Backing field for TransDetailPresenter, the step OnNext opens when transfer records need
        /// correcting.
        /// </summary>
        private ITransDetailPresenter _transDetailPresenter;
        /// <summary>
        /// Lazy like the other child presenters; OnNext starts it only when AddTransferRecord
        /// reports that a correction is needed and no shop was chosen.
        /// </summary>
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
            set
            {
                _transDetailPresenter = value;
            }

        }
        #region Implementation of IPresenterBase

        /// <summary>
        /// 选择店铺启动方法
        /// </summary>
        public void Start()
        {
            //添加一个无移动端描述的配置，这里每次启动都更新为false ，导出时做判断，如果无的话，默认为false
            //这个地方更改美工导出，最后的一个步骤通过配置更改这个值
            ToolServer.ConfigData.SetUserConfig("AppConfig", "IsCreateMobileDesc", ToolCode, "false");

            //初始化数据
            OperationData lastStepObject = _operationService.GetLastStep();
            // An existing last step is reused with only its Option switched to ChooseShop; its
            // ModifyTime and user name stay as they were.
            if (lastStepObject != null)
            {
                lastStepObject.Option = (int)OperationResultCodeEnum.ChooseShop;
            }
            else
            {
                // With no earlier step, a new record is stamped with the current time and the
                // logged-in user before it is added.
                lastStepObject = new OperationData();
                lastStepObject.ModifyTime = DateTime.Now;
                lastStepObject.Option = (int)OperationResultCodeEnum.ChooseShop;
                lastStepObject.RenrafenUserName = CurrentLoginUser.UserName;
            }

            // Both paths store the step through AddStep, so the step always reads ChooseShop once
            // Start has run.
            _operationService.AddStep(lastStepObject);




            //绑定店铺列表
            IList<BeanWithImg> shopList = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { 1 });
            // Only shops of system 1 are requested. A null result skips binding, but InitialView
            // still runs below.
            if (shopList != null)
            {
                _chooseShopView.BindShopList(shopList);
            }

            //执行视图初始化
            _chooseShopView.InitialView();
           
        }

        #endregion

        #region Implementation of IChooseShopPresenter
        /// <summary>
        /// 响应转到下一步
        /// </summary>
        /// <param name="shopId"></param>
        public void OnNext(int shopId, ChooseActionEnum action)
        {
            //统计上传
            UpdateUse(action);



            // Picture rewrite: every stored picture and item is loaded so that each item's
            // pictures can be filtered to the configured range and renumbered.
            IList<Sp_pictures> lists = _commonService.GetAllSppictures();
            IList<Sp_item> spitems = _commonService.GetAllSpitem();
            // The whole rewrite is skipped when either table is empty or null, and the stored
            // pictures stay untouched.
            if (lists != null && lists.Count > 0 && spitems != null && spitems.Count>0)
            {
                // Range bounds come from user config, with "1" and "5" used when the keys are
                // absent.
                string pictureStart = ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultConfig", "textStart", "1");
                string pictureEnd = ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultConfig", "textEnd", "5");


                IList<Sp_pictures> newSppics = new List<Sp_pictures>();
                // Only the first item's Sysid picks the numbering scheme for all items. Sysid 1
                // and 7 take the zero-based branch below; any other value takes this one-based
                // branch.
                if (spitems[0].Sysid != 1 && spitems[0].Sysid != 7)
                {
                    // An empty config value falls back to the default bound, while other text goes
                    // through DataConvert.ToInt. For example, start "1" and end "5" build str =
                    // "1,2,3,4,5".
                    int i = pictureStart == string.Empty ? 1 : DataConvert.ToInt(pictureStart);
                    int j = pictureEnd == string.Empty ? 5 : DataConvert.ToInt(pictureEnd);
                    string str = string.Empty;
                    for (int k = i; k <= j; k++)
                    {
                        str += k.ToString() + ",";
                    }
                    // Strips the trailing comma left by the loop.
                    str = str.TrimEnd(',');
                    // Despite its name, this list holds item Ids, one per entry of spitems.
                    IList<int> sysid = new List<int>();
                    foreach (Sp_item item in spitems)
                    {
                        sysid.Add(item.Id);
                    }
                    foreach (int id in sysid)
                    {


                        // The cast needs GetAllSppictures to return a List<Sp_pictures>; with any
                        // other IList it yields null and FindAll throws. A picture is kept when it
                        // belongs to this item and its Picindex text appears in the comma-joined
                        // range string.
                        List<Sp_pictures> spPics = (lists as List<Sp_pictures>).FindAll(spPic =>
                            {
                                if (spPic.Itemid == id)
                                {
                                    return str.Contains(spPic.Picindex.ToString());//不管有没有图片
                                }
                                return false;
                            });

                        // Numbering restarts at 1 for each item. Kept pictures are numbered in the
                        // order FindAll returns them, so original indexes 2 and 4 become 1 and 2.
                        int picindex = 1;//这是已经换过首图的图片路径了,索引从1开始
                        foreach (Sp_pictures pictures in spPics)
                        {
                            // Fresh objects copy only the listed fields and receive the new
                            // Picindex; any field not assigned here keeps the default of a new
                            // Sp_pictures.
                            Sp_pictures sppic = new Sp_pictures();
                            sppic.Itemid = pictures.Itemid;
                            sppic.Localpath = pictures.Localpath;
                            sppic.Url = pictures.Url;
                            sppic.Keys = pictures.Keys;
                            sppic.Picindex = picindex;
                            sppic.Shopid = pictures.Shopid;
                            sppic.Ismodify = pictures.Ismodify;
                            newSppics.Add(sppic);
                            picindex++;
                        }
                    }

                    //删除数据
                    _commonService.DeleteAllSppictures();
                    //重新导入数据
                    _commonService.InsertAllSppictures(newSppics);
                }
                else
                {
                    // Zero-based variant: each configured bound is lowered by one. Start "1" and
                    // end "5" become 0 to 4 and str = "0,1,2,3,4", with defaults 0 and 4 when a
                    // value is empty.
                    int i = pictureStart == string.Empty ? 0 : DataConvert.ToInt(pictureStart) - 1;
                    int j = pictureEnd == string.Empty ? 4 : DataConvert.ToInt(pictureEnd) - 1;
                    string str = string.Empty;
                    for (int k = i; k <= j; k++)
                    {
                        str += k.ToString() + ",";
                    }
                    str = str.TrimEnd(',');
                    IList<int> sysid = new List<int>();
                    foreach (Sp_item item in spitems)
                    {
                        sysid.Add(item.Id);
                    }
                    foreach (int id in sysid)
                    {


                        List<Sp_pictures> spPics = (lists as List<Sp_pictures>).FindAll(spPic =>
                        {
                            if (spPic.Itemid == id)
                            {
                                return str.Contains(spPic.Picindex.ToString());//不管有没有图片
                            }
                            return false;
                        });

                        // Numbering restarts at 0 for each item's kept pictures, in the order
                        // FindAll returns them.
                        int picindex = 0;//对于天猫和拍拍都是从0开始的，每个店下的图片都从0开始
                        foreach (Sp_pictures pictures in spPics)
                        {
                            Sp_pictures sppic = new Sp_pictures();
                            sppic.Itemid = pictures.Itemid;
                            sppic.Localpath = pictures.Localpath;
                            sppic.Url = pictures.Url;
                            sppic.Keys = pictures.Keys;
                            sppic.Picindex = picindex;
                            sppic.Shopid = pictures.Shopid;
                            sppic.Ismodify = pictures.Ismodify;
                            newSppics.Add(sppic);
                            picindex++;
                        }
                    }

                    //删除数据
                    _commonService.DeleteAllSppictures();
                    //重新导入数据
                    _commonService.InsertAllSppictures(newSppics);
                }

            }


            // Export route: no shop is recorded, and AddTransferRecord decides between the
            // correction step and the sort step.
            if (action == ChooseActionEnum.ExportPaipai || action == ChooseActionEnum.ExportTaobao)
            {
                // The chosen action's integer value is stored under ExportOrFenxiao so that later
                // steps can read which route was taken.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "DefaultConfig", "ExportOrFenxiao", ((int)action).ToString());
                OperationData opData = new OperationData();
                opData.ShopId = 0;
                opData.ShopName = string.Empty;
                opData.RenrafenUserName = CurrentLoginUser.UserName;
                // Inside this branch the action can only be ExportPaipai or ExportTaobao, so
                // ExportPaipai gives SysId 2 and ExportTaobao gives 1.
                if(action == ChooseActionEnum.ExportPaipai || action == ChooseActionEnum.ToRenrafenPaipai)
                {
                    opData.SysId = 2;
                }
                else
                {
                    opData.SysId = 1;
                }                
                // The step is recorded as ChooseAction, unlike the ChooseShop steps written by
                // Start and SaveOperation.
                opData.Option = (int)OperationResultCodeEnum.ChooseAction;
                opData.ModifyTime = DateTime.Now;
                opData.Action = (int)action;
                _operationService.AddStep(opData);

                bool needCorrect = false;
                List<int> sysiids = null;
                // Transfer records are built for the system and the passed shopId. The call
                // reports whether correction is needed and which ids it concerns.
                _commonService.AddTransferRecord(opData.SysId, shopId, out needCorrect, out sysiids);

                
                // Correction runs only when no shop was chosen (shopId zero or negative). If a
                // shop id is passed, the flow goes straight to the sort step.
                if (needCorrect && shopId <= 0)
                {
                    if (sysiids != null && sysiids.Count > 0)
                    {
                        // The content update runs only for a non-empty id list; with no ids, the
                        // flow still moves on to TransDetailPresenter.
                        this._commonService.UpdateContent(sysiids);

                        // The config value defaults to "true", so item codes are updated unless
                        // the user has turned this off, and then only for SysEnum.Taobao.
                        bool onkeyCorrect = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultConfig", "UseOnlinekeyToCode", "true"));
                        if (onkeyCorrect && opData.SysId == (int)SysEnum.Taobao)
                        {
                            this._commonService.UpdateSpItemCode(sysiids);
                        }
                    }

                    TransDetailPresenter.Start();
                }
                else
                {
                    SetTransSortPresenter.Start();
                }
            }
            else if (action == ChooseActionEnum.UploadPaipai || action == ChooseActionEnum.UploadTaobao || action == ChooseActionEnum.ToRenrafenPaipai || action == ChooseActionEnum.ToRenrafenTaobao || action == ChooseActionEnum.ToLorraroPaipai || action == ChooseActionEnum.ToLorraroTaobao)
            {
                // Upload route: the action is still saved to config, but nothing further happens
                // unless shopId is positive and names an existing shop, and in that case no next
                // presenter is started.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "DefaultConfig", "ExportOrFenxiao", ((int)action).ToString());
                if (shopId > 0)
                {
                    Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
                    if (shop != null)
                    {
                        // Records a ChooseShop step carrying the shop's id, name, system and this
                        // action, before the shop data is refreshed.
                        SaveOperation(shop, (int)action);


                        //服务器端重新刷新店铺
                        ToolServer.ShopData.RefreshShopBaseData(shopId);

                        //这是一次转图先去版本库删除原有的转图记录，再重新保存、刷新,不管要不要重新刷新在执行前面包含的AddTransferRecord会去清空转图表，用户遍历版本库的是，无转图数据影响版本库的相关信息
                        bool needCorrect = false;
                        List<int> sysiids = null;
                        // The needCorrect and sysiids outputs are not read here, so uploads always
                        // continue to SetTransSortPresenter, whatever AddTransferRecord reports.
                        _commonService.AddTransferRecord(shop.Sysid, shopId, out needCorrect, out sysiids);//这只是刷新转图表，这一步按照现在的需求要做，上传的时候，不管是美工未刷新的，一律重新转图，然后去改变颜色尺码值

                        SetTransSortPresenter.Start();
                    }
                }
            }
            else if (action == ChooseActionEnum.Taobaofenxiao || action == ChooseActionEnum.Paipaifenxiao)
            {
                // Distribution route: it follows the export route's steps, differing only in how
                // SysId is picked.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "DefaultConfig", "ExportOrFenxiao", ((int)action).ToString());
                OperationData opData = new OperationData();
                opData.ShopId = 0;
                opData.ShopName = string.Empty;
                opData.RenrafenUserName = CurrentLoginUser.UserName;
                // Paipaifenxiao maps to system 2 and Taobaofenxiao to system 1.
                if (action == ChooseActionEnum.Paipaifenxiao)
                {
                    opData.SysId = 2;
                }
                else
                {
                    opData.SysId = 1;
                }
                opData.Option = (int)OperationResultCodeEnum.ChooseAction;
                opData.ModifyTime = DateTime.Now;
                opData.Action = (int)action;
                _operationService.AddStep(opData);

                bool needCorrect = false;
                List<int> sysiids = null;
                _commonService.AddTransferRecord(opData.SysId, shopId, out needCorrect, out sysiids);


                // Same decision as the export route: correct the content and go to
                // TransDetailPresenter when needed and no shop was given, otherwise go to
                // SetTransSortPresenter.
                if (needCorrect && shopId <= 0)
                {
                    if (sysiids != null && sysiids.Count > 0)
                    {
                        this._commonService.UpdateContent(sysiids);

                        // Item codes are rewritten only when the config flag, which defaults to
                        // true, is set and the system equals SysEnum.Taobao.
                        bool onkeyCorrect = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultConfig", "UseOnlinekeyToCode", "true"));
                        if (onkeyCorrect && opData.SysId == (int)SysEnum.Taobao)
                        {
                            this._commonService.UpdateSpItemCode(sysiids);
                        }
                    }

                    TransDetailPresenter.Start();
                }
                else
                {
                    SetTransSortPresenter.Start();
                }
            }
            else if (action == ChooseActionEnum.OneKeyUpload)
            {
                // One-key route: it runs the same sequence as the export route, with the action
                // recorded as OneKeyUpload.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "DefaultConfig", "ExportOrFenxiao", ((int)action).ToString());
                OperationData opData = new OperationData();
                opData.ShopId = 0;
                opData.ShopName = string.Empty;
                opData.RenrafenUserName = CurrentLoginUser.UserName;
                // Here the action is always OneKeyUpload, so this test is false and SysId is
                // always 1.
                if (action == ChooseActionEnum.ExportPaipai || action == ChooseActionEnum.ToRenrafenPaipai)
                {
                    opData.SysId = 2;
                }
                else
                {
                    opData.SysId = 1;
                }
                opData.Option = (int)OperationResultCodeEnum.ChooseAction;
                opData.ModifyTime = DateTime.Now;
                opData.Action = (int)action;
                _operationService.AddStep(opData);

                bool needCorrect = false;
                List<int> sysiids = null;
                _commonService.AddTransferRecord(opData.SysId, shopId, out needCorrect, out sysiids);


                // Same branching as the other routes: with a shopId of zero or less and a
                // correction needed, TransDetailPresenter runs; otherwise SetTransSortPresenter
                // runs.
                if (needCorrect && shopId <= 0)
                {
                    if (sysiids != null && sysiids.Count > 0)
                    {
                        this._commonService.UpdateContent(sysiids);

                        bool onkeyCorrect = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultConfig", "UseOnlinekeyToCode", "true"));
                        if (onkeyCorrect && opData.SysId == (int)SysEnum.Taobao)
                        {
                            this._commonService.UpdateSpItemCode(sysiids);
                        }
                    }

                    TransDetailPresenter.Start();
                }
                else
                {
                    SetTransSortPresenter.Start();
                }
            }

        }

        /// <summary>
        /// 统计功能点的使用
        /// </summary>
        /// <param name="action"></param>
        private void UpdateUse(ChooseActionEnum action)
        {
            // Both values end up as ToolCode plus a suffix named after the action. For example,
            // ExportTaobao gives "<ToolCode>_ExportTaobao", and both arguments of the upload call
            // carry that same key.
            string platformed = string.Empty;
            string doubleKill = string.Empty;

            switch (action)
            {
                case ChooseActionEnum.ExportTaobao:
                    {
                        platformed = this.ToolCode.ToString() + "_ExportTaobao";
                        doubleKill = platformed;
                    }
                    break;
                case ChooseActionEnum.UploadTaobao:
                    {
                        platformed = this.ToolCode.ToString() + "_UploadTaobao";
                        doubleKill = platformed;
                    }
                    break;
                case ChooseActionEnum.ExportPaipai:
                    {
                        platformed = this.ToolCode.ToString() + "_ExportPaipai";
                        doubleKill = platformed;
                    }
                    break;
                case ChooseActionEnum.UploadPaipai:
                    {
                        platformed = this.ToolCode.ToString() + "_UploadPaipai";
                        doubleKill = platformed;
                    }
                    break;
                case ChooseActionEnum.ToRenrafenTaobao:
                    {
                        platformed = this.ToolCode.ToString() + "_ToRenrafenTaobao";
                        doubleKill = platformed;
                    }
                    break;
                case ChooseActionEnum.ToRenrafenPaipai:
                    {
                        platformed = this.ToolCode.ToString() + "_ToRenrafenPaipai";
                        doubleKill = platformed;
                    }
                    break;
                case ChooseActionEnum.ExportAlibaba:
                    {
                        platformed = this.ToolCode.ToString() + "_ExportAlibaba";
                        doubleKill = platformed;
                    }
                    break;
                case ChooseActionEnum.ToLorraroTaobao:
                    {
                        platformed = this.ToolCode.ToString() + "_ToLorraroTaobao";
                        doubleKill = platformed;
                    }
                    break;
                case ChooseActionEnum.ToLorraroPaipai:
                    {
                        platformed = this.ToolCode.ToString() + "_ToLorraroPaipai";
                        doubleKill = platformed;
                    }
                    break;
                // OneKeyUpload is reported under the same key as ToLorraroPaipai.
                case ChooseActionEnum.OneKeyUpload:
                    {
                        platformed = this.ToolCode.ToString() + "_ToLorraroPaipai";
                        doubleKill = platformed;
                    }
                    break;
                // None, and any action without its own case, leave both strings empty, and they
                // are still uploaded below.
                case ChooseActionEnum.None:
                    break;
                default:
                    break;
            }

            // The upload runs for every action, including the ones that leave both strings empty.
            ToolServer.RenrafenData.UploadFunUse(platformed, doubleKill, 0, true, DateTime.Now); //统计功能点的使用

        }

        /// <summary>
        /// 重新开始工具响应函数
        /// </summary>
        public void OnRestart()
        {
            //向下传递开始命令
            ToolOperate toolOperate =ToolInfo.GetToolOperate(ToolCode);  
            // Restarting is handed to the ToolOperate registered for this ToolCode; if none is
            // found, nothing happens.
            if (toolOperate != null)
            {
                toolOperate.ReStart();   
            }     
        }
        /// <summary>
        /// A positive sysId adds a shop restricted to that system; zero or a negative value calls
        /// the general AddNewShop.
        /// </summary>
        public void AddNewShop(int sysId)
        { 
            bool result = false;
            if (sysId > 0)
            {
                result = _shopData.AddNewShopBySys(new int[] { sysId });
            }
            else
            {
                result = _shopData.AddNewShop();
            }
            
            // A failed or cancelled addition leaves the view unchanged.
            if (!result)
            {
                return;
            }

            // The refreshed list is fetched with the same sysId, even when it is zero or negative,
            // and a null result leaves the view unchanged.
            IList<BeanWithImg> list = _shopData.GetShopBeanImgsBySys(new int[] { sysId });
            if (list != null)
            {
                _chooseShopView.AddNewShopAndBind(list);
            }
        }
        /// <summary>
        /// 保存操作数据
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="action"></param>
        private void SaveOperation(Sys_shop shop,int action)
        {
            //保存OperationData
            OperationData opData = new OperationData();
            // Builds a shop-bound step, unlike the shop-less steps in OnNext, so later steps can
            // read which shop was chosen.
            opData.ShopId = shop.Id;
            opData.Action = action;
            opData.ShopName = shop.Name;
            // The user name is taken from the shop record, not from CurrentLoginUser as in Start
            // and OnNext.
            opData.RenrafenUserName = shop.Sszgusername;
            opData.SysId = shop.Sysid;
            // Recorded as ChooseShop even though it also carries the chosen action.
            opData.Option = (int)OperationResultCodeEnum.ChooseShop;
            opData.ModifyTime = DateTime.Now;
            _operationService.AddStep(opData);
        }
        #endregion
        #region Implementation of interface IPresenter.IChooseShopPresenter

        /// <summary>
        /// Explicit interface member: exposes the view as a UserControl, which the as-cast makes
        /// null if the view is not one.
        /// </summary>
        System.Windows.Forms.UserControl IChooseShopPresenter.ChooseShopView
        {
            get { return this._chooseShopView as UserControl; }
          
        }
        /// <summary>
        /// Going back a step is handed to the ToolOperate for this ToolCode; if none is registered,
        /// nothing happens.
        /// </summary>
        public void OnBeforeStep()
        {
            //向下传递开始命令
            ToolOperate toolOperate = ToolInfo.GetToolOperate(ToolCode);
            if (toolOperate != null)
            {
                toolOperate.LastStep();
            }
        }
        #endregion

    }
}
