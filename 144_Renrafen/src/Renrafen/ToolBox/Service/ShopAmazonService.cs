/*
 * Validates Amazon shop settings and can fill them in by running a gather engine that collects the
 * interface values for an account. AutoGetApi creates the result entity, starts the engine, and
 * blocks behind a progress-bar call that polls a flag every 500 ms. The engine's finish handler
 * copies the first result row into the entity, or records an error, and clears the flag in a
 * finally block, which ends the wait. The engine and the result entity are instance fields, so one
 * auto-get runs per instance at a time.
 */
using System;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.ViewEntity;
using System.Threading;

namespace Renrafen.ToolBox.Service
{
    /*自动获取参数，并通知界面展示
     * 
     * */
    class ShopAmazonService : ShopService, ToolBox.IService.IShopAmazonService
    {
        #region Memember
        /// <summary>
        /// 获取信息事件
        /// </summary>
        public event EventHandler StartAutoGetApi;

        /// <summary>
        /// 自动获取所用的采集引擎
        /// </summary>
        GatherEngine _engine = null;

        /// <summary>
        /// 是否正在采集，即自动获取AppKey中...
        /// </summary>
        bool _inGetAppKey = false;

        /// <summary>
        /// 自动获取的接口参数
        /// </summary>
        ShopViewEntity _viewEntity = null;
        #endregion

        #region Constructor
        public ShopAmazonService(IShopSetDao shopSetDao)
            : base(shopSetDao)
        {
        }
        #endregion

        #region IShopAmazonService 成员

        public string CheckShop(ShopViewEntity shop)
        {
            // The base class checks run first, and their error is returned without running the
            // Amazon checks.
            string errInfo = this.CheckDefault(shop);

            if (!string.IsNullOrEmpty(errInfo))
            {
                return errInfo;
            }

            errInfo = CheckAmazonShop(shop);

            object obj2 = null;
            // If the specific check failed but the entity has no stored error yet, the message is
            // recorded with a null field name.
            if (!string.IsNullOrEmpty(errInfo) && string.IsNullOrEmpty(shop.GetError(out obj2)))
            {
                shop.SetErrInfo(errInfo, null);
            }

            return errInfo;
        }

        /// <summary>
        /// 自动获取亚马逊接口信息
        /// </summary>
        /// <param name="shopAcount">网店帐号</param>
        /// <param name="showAutoGetView">是否展示自动获取界面</param>
        /// <returns>包含接口信息的网店</returns>
        public ShopViewEntity AutoGetApi(string shopAcount, bool showAutoGetView)
        {
            //正在获取
            _inGetAppKey = true;

            //创建新对象
            _viewEntity = new ShopViewEntity();
            _viewEntity.Acount = shopAcount;
            // Fixed platform id used for this service; the same value selects the gather operator
            // and the engine call below.
            _viewEntity.SysId = 5;
            _viewEntity.SysName = "亚马逊中国";

            //启动engine，自动获取以下信息
            GetAppKeyUseEngine(shopAcount,showAutoGetView);

            //等待采集完成
            Common.ExcuteUseProgessBar.Excute(@"自动获取亚马逊接口信息", 1000, WaitExcFinish);

            // Returned only after the engine has finished, holding either the collected values or
            // an error set by the handler.
            return _viewEntity;
        }

        public MyWebBrowser WbForAutoGetApi
        {
            get 
            {
                // Null before the first AutoGetApi call.
                if (_engine == null)
                {
                    return null;
                }

                return _engine.WB;
            }
        }
        #endregion

        #region WaitExcFinish
        /// <summary>
        /// Adapter with the params signature that ExcuteUseProgessBar.Excute takes; it blocks until
        /// the flag clears and returns null.
        /// </summary>
        private object WaitExcFinish(params object[] parms)
        {
            WaitExcFinish();
            return null;
        }

        private void WaitExcFinish()
        {
            while (_inGetAppKey)
            {
                // Polls every 500 ms; if the finish event never fires, this loop does not end.
                Thread.Sleep(500);
            }
        }
        #endregion

        #region Get AppKey  By Engine
        private void GetAppKeyUseEngine(string shopAcount, bool showAutoGetView)
        {
            GatherEngine engine = new GatherEngine(BaseOperaterFactory.GatherFactory.GetBaseOperater(5));
            _engine = engine;
            
            // Subscribed before GatherBySys runs, so the finish event cannot fire before the
            // handler is attached.
            engine.ExcFinish += new ExcFinishEventHandler(engine_ExcFinish);

            DataOpeType dataOpeTypeOnJustUseWbDomEle = DataOpeTypeGetter.GetDataOpeTypeByCode("autoget_api");

            GatherConditionDictionary triggerConditionDictionary = new GatherConditionDictionary();
            engine.GatherBySys(5, shopAcount, ContentTypeEnum.ToolBox_function,
                dataOpeTypeOnJustUseWbDomEle, triggerConditionDictionary, false);

            //通知展现WB
            if (showAutoGetView && StartAutoGetApi != null)
            {
                // Lets the UI display the engine's browser while the gather runs.
                StartAutoGetApi(this, new EventArgs());
            }
        }

        void engine_ExcFinish(BaseEngine engine, ExcFinishEventArgs e)
        {
            try
            {
                if (e.IsSuc)
                {
                    GatherEngine gatherEngine = engine as GatherEngine;
                    if (gatherEngine != null)
                    {
                        System.Data.DataSet ds = gatherEngine.GatherData;

                        // Only the first row of the first table is used; columns 0, 1 and 2 go to
                        // AppKey, AppSecret and AwsSecret, and missing columns leave those fields
                        // unset.
                        if (ds.Tables.Count > 0)
                        {
                            System.Data.DataTable dt = ds.Tables[0];
                            if (dt.Rows.Count > 0)
                            {
                                if (dt.Columns.Count > 0)
                                {
                                    _viewEntity.AppKey = dt.Rows[0][0].ToString();
                                }
                                if (dt.Columns.Count > 1)
                                {
                                    _viewEntity.AppSecret = dt.Rows[0][1].ToString();
                                }
                                if (dt.Columns.Count > 2)
                                {
                                    _viewEntity.AwsSecret = dt.Rows[0][2].ToString();
                                }
                            }
                        }
                    }
                }
                else
                {
                    string errInfo = "自动获取亚马逊接口失败";
                    if (e.Ex != null)
                    {
                        CommonUtil.Log.WriteLog(e.Ex);

                        errInfo += e.Ex.Message;
                    }

                    // On failure the key fields stay empty and the error is stored with an empty
                    // field name.
                    _viewEntity.SetErrInfo(errInfo, "");
                }
            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog(ex);
                string errInfo = "自动获取亚马逊接口失败，" + ex.Message;
                _viewEntity.SetErrInfo(errInfo, "");
            }
            finally
            {
                // Runs even when copying throws, so the waiting loop always gets released once
                // this handler is called.
                _inGetAppKey = false;
            }
        }



        #endregion

        #region Valid
        private string CheckAmazonShop(ShopViewEntity shop)
        {
            string errInfo = string.Empty;

            // Checks run in a fixed order and stop at the first failure, naming the field at
            // fault: account email, AppKey, AwsSecret, AppSecret.
            if (!CommonUtil.DataDetect.IsEmail(shop.Acount))
            {
                errInfo = @"网店帐号必须为邮箱格式";
                shop.SetErrInfo(errInfo, "Acount");

                return errInfo;
            }

            if (string.IsNullOrEmpty(shop.AppKey))
            {
                errInfo = @"卖家编号不能为空";
                shop.SetErrInfo(errInfo, "AppKey");

                return errInfo;
            }

            if (string.IsNullOrEmpty(shop.AwsSecret))
            {
                errInfo = @"AWS密钥不能为空";
                shop.SetErrInfo(errInfo, "AwsSecret");

                return errInfo;
            }

            if (!NumWord(shop.AwsSecret))
            {
                errInfo = @"AWS密钥必须是由字母和数字组成";
                shop.SetErrInfo(errInfo, "AwsSecret");

                return errInfo;
            }

            // After the character check this requires exactly 20 letters or digits; 19 or 21 fail.
            if (!(shop.AwsSecret.Length == 20))
            {
                errInfo = "AWS密钥必须是20个字符";
                shop.SetErrInfo(errInfo, "AwsSecret");

                return errInfo;
            }

            if (string.IsNullOrEmpty(shop.AppSecret))
            {
                errInfo = "密钥不能为空";
                shop.SetErrInfo(errInfo, "AppSecret");

                return errInfo;
            }

            // AppSecret is checked only for being non-empty and 40 characters long, with no
            // character-set check.
            if (!(shop.AppSecret.Length == 40))
            {
                errInfo = "密钥必须是40个字符";
                shop.SetErrInfo(errInfo, "AppSecret");

                return errInfo;
            }

            // CheckAmazonApp returns an empty string, so passing the checks above means success.
            return CheckAmazonApp(shop);
        }

        private string CheckAmazonApp(ShopViewEntity shop)
        {
            string errInfo = string.Empty;

            return errInfo;
        }

        //必须由字母和数字组成
        private bool NumWord(string value)
        {
            // ASCII letters and digits only, at least one character: "AB12" matches, "AB-12" and
            // "AB 12" do not.
            string pattern = "^[A-Za-z0-9]+$";
            return System.Text.RegularExpressions.Regex.IsMatch(value, pattern);
        }
        #endregion
    }
}
