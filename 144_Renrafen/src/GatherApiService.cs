/*
 * Checks account-based shop configurations and fetches API credentials for a shop through a gather
 * engine. CheckShop runs the base ValidateShop, then ValidateAccount's chain of field checks,
 * which stops at the first failure and writes that error onto the config. AutoGetApi builds a
 * fresh config in apiInfo, starts the engine and blocks behind a progress bar until the engine's
 * ExcFinish callback fills in keys or an error and clears isWaiting. The three fields are shared
 * between AutoGetApi and that callback, and each AutoGetApi call replaces apiInfo and
 * gatherEngine.
 */
using Renrafen.CommonUtil;
using System;
using Renrafen.ToolBox.Common;
using ShopSync;
using App.Browser.Service;
using App.ShopChecking;
using ShopConfiguration;
using ShopAccountContracts;

namespace GatherApi;

class GatherApiService : ShopSyncService, IAutoApiService, IAccountCheck, IServiceBase
{
    /// <summary>
    /// Engine from the latest StartGetApi; it stays null until the first fetch, and WbForAutoGetApi
    /// returns null until then.
    /// </summary>
    private Renrafen.ToolBox.Engine.GatherEngine gatherEngine;
    /// <summary>
    /// Set true by AutoGetApi and cleared only in _ExcFinish's finally block; WaitUntilFinished
    /// polls it.
    /// </summary>
    private bool isWaiting;
    /// <summary>
    /// Config returned by AutoGetApi; _ExcFinish writes the gathered keys or error text into it.
    /// </summary>
    private ShopConfig apiInfo;

    #region Constructor

    public GatherApiService(IShopDao o) : base(o)
    {
        this.gatherEngine = null;
        this.isWaiting = false;
        this.apiInfo = null;
    }

    #endregion

    #region Public Interface Methods

    public string CheckShop(ShopConfig o)
    {
        string strErrMsg = ValidateShop(o);
        if (!string.IsNullOrEmpty(strErrMsg))
        {
            return strErrMsg;
        }

        strErrMsg = ValidateAccount(o);
        object objErr = null;
        // Copies the message onto the config only when no earlier step recorded an error;
        // ValidateAccount already sets its own error and detail text for each of its failures.
        if (!string.IsNullOrEmpty(strErrMsg) && string.IsNullOrEmpty(o.GetError(out objErr)))
        {
            o.SetErrInfo(strErrMsg, null);
        }

        return strErrMsg;
    }

    /// <summary>
    /// bBlock reaches StartGetApi only as its wait-login flag, deciding whether StartAutoGetApi is
    /// raised; this method waits for completion in either case.
    /// </summary>
    public ShopConfig AutoGetApi(string strUrl, bool bBlock)
    {
        // isWaiting and apiInfo are set before StartGetApi, so a completion raised while
        // GatherBySys runs finds a config to fill and its clearing of isWaiting is not overwritten
        // afterwards.
        this.isWaiting = true;
        this.apiInfo = new ShopConfig();
        this.apiInfo.Acount = strUrl;
        // The same system id 5 is passed to GetBaseOperater and GatherBySys in StartGetApi.
        this.apiInfo.SystemId = 5;
        this.apiInfo.SetTitle("跳过OAuth2授权");
        StartGetApi(strUrl, bBlock);
        
        // Runs _WaitLogin under a progress bar and returns only after isWaiting is cleared;
        // apiInfo then holds either the gathered keys or the error set by _ExcFinish.
        ExcuteUseProgessBar.Excute("等待登录完成", 1000, this._WaitLogin);
        return this.apiInfo;
    }

    /// <summary>
    /// Returns the current engine's WB browser, or null before the first StartGetApi.
    /// </summary>
    public Renrafen.ToolBox.Engine.MyWebBrowser WbForAutoGetApi
    {
        get
        {
            if (this.gatherEngine == null)
            {
                return null;
            }
            return this.gatherEngine.WB;
        }
    }

    public event EventHandler StartAutoGetApi;

    #endregion

    #region Private Method

    private object _WaitLogin(params object[] parms)
    {
        // Polls every 500 ms with no timeout, so it returns only after _ExcFinish's finally block
        // has run.
        WaitUntilFinished();
        return null;
    }

    private void WaitUntilFinished()
    {
        while (this.isWaiting)
        {
            System.Threading.Thread.Sleep(500);
        }
    }

    private void StartGetApi(string strShopUrl, bool bWaitLogin)
    {
        // A new engine is created for each call and stored before the handler is attached, so
        // WbForAutoGetApi reflects the latest fetch.
        Renrafen.ToolBox.Engine.GatherEngine ge = new Renrafen.ToolBox.Engine.GatherEngine(Renrafen.ToolBox.Engine.BaseOperaterFactory.GatherFactory.GetBaseOperater(5));

        this.gatherEngine = ge;
        ge.ExcFinish += new Renrafen.ToolBox.Engine.ExcFinishEventHandler(_ExcFinish);
        Renrafen.ToolBox.Engine.DataOpeType dot = Renrafen.ToolBox.Engine.DataOpeTypeGetter.GetDataOpeTypeByCode("GetApiInfo");
        Renrafen.ToolBox.Engine.GatherConditionDictionary dicParm = new Renrafen.ToolBox.Engine.GatherConditionDictionary();
        // Results are not returned here; they arrive through the ExcFinish handler attached above.
        ge.GatherBySys(5, strShopUrl, Renrafen.ToolBox.Engine.ContentTypeEnum.Api接口信息, dot, dicParm, false);

        // Raised only when the caller asked to wait for login and a handler is subscribed, after
        // GatherBySys has returned.
        if (bWaitLogin && this.StartAutoGetApi != null)
        {
            StartAutoGetApi(this, new EventArgs());
        }
    }

    private void _ExcFinish(Renrafen.ToolBox.Engine.BaseEngine be, Renrafen.ToolBox.Engine.ExcFinishEventArgs args)
    {
        try
        {
            // On success only the first row of the first table is read; a missing table, row or
            // column leaves the matching config field unchanged.
            if (args.IsSuc)
            {
                Renrafen.ToolBox.Engine.GatherEngine ge = be as Renrafen.ToolBox.Engine.GatherEngine;
                if (ge == null)
                    return;

                System.Data.DataSet ds = ge.GatherData;
                if (ds.Tables.Count > 0)
                {
                    System.Data.DataTable dt = ds.Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        //默认的表字段顺序：APPKEY,SECUREKEY,OAUTH_TOKEN
                        if (dt.Columns.Count > 0)
                        {
                            // Column 0 goes to AppKey, 1 to AppSecret and 2 to AwsSecret; a
                            // two-column row fills AppKey and AppSecret only.
                            this.apiInfo.AppKey = dt.Rows[0][0].ToString();
                        }
                        if (dt.Columns.Count > 1)
                        {
                            this.apiInfo.AppSecret = dt.Rows[0][1].ToString();
                        }
                        if (dt.Columns.Count > 2)
                        {
                            this.apiInfo.AwsSecret = dt.Rows[0][2].ToString();
                        }
                    }
                }
            }
            else
            {
                // The failure text is this prefix plus the exception message when one exists, and
                // the exception is logged first.
                string strErr = "活动已经超时或中断，原因：";
                if (args.Ex != null)
                {
                    Log.WriteLog(args.Ex);
                    strErr += args.Ex.Message;
                }
                this.apiInfo.SetErrInfo(strErr, "");
            }
        }
        catch (Exception ex)
        {
            Log.WriteLog(ex);
            string strErr = "程序异常：" + ex.Message;
            this.apiInfo.SetErrInfo(strErr, "");
        }
        finally
        {
            // Clearing here on every path, including the early return when be is not a
            // GatherEngine and caught exceptions, is what releases WaitUntilFinished.
            this.isWaiting = false;
        }
    }

    /// <summary>
    /// Checks run in a fixed order and the first failure wins: email-format account, AppKey
    /// present, AwsSecret present, alphanumeric, length 20, AppSecret present, length 40. Each
    /// failure also stores a detail message on the config.
    /// </summary>
    private string ValidateAccount(ShopConfig o)
    {
        string strErrMsg = string.Empty;

        if (!DataDetect.IsEmail(o.Acount))
        {
            strErrMsg = "应填写支付宝绑定的邮箱账号。";
            o.SetErrInfo(strErrMsg, "该店铺ID错误！");
            return strErrMsg;
        }

        if (string.IsNullOrEmpty(o.AppKey))
        {
            strErrMsg = "应填写阿里Appkey。";
            o.SetErrInfo(strErrMsg, "该店铺AppKey错误！");
            return strErrMsg;
        }

        if (string.IsNullOrEmpty(o.AwsSecret))
        {
            strErrMsg = "应填写阿里OAuth2的Access Token。";
            o.SetErrInfo(strErrMsg, "该店铺OAuth2 Access Token错误！");
            return strErrMsg;
        }

        //验证Token格式
        if (!IsTokenFormat(o.AwsSecret))
        {
            strErrMsg = "Access Token应总是一个由英文字母和数字组成的失效时间为一天的字符串，而非UUID或GUID风格的失效时间为一小时的字符串。目前Awssecret不符合规则。";
            o.SetErrInfo(strErrMsg, "该店铺OAuth2 Access Token错误！");
            return strErrMsg;
        }

        // For example, a 20-character alphanumeric token passes, while a 36-character hyphenated
        // GUID already fails IsTokenFormat before reaching this length check.
        if (!(o.AwsSecret.Length == 20))
        {
            strErrMsg = "Access Token长度应为20。";
            o.SetErrInfo(strErrMsg, "该店铺OAuth2 Access Token错误！");
            return strErrMsg;
        }

        if (string.IsNullOrEmpty(o.AppSecret))
        {
            strErrMsg = "应填写对应阿里账号Appkey的AppSecret。";
            o.SetErrInfo(strErrMsg, "该店铺AppSecret错误！");
            return strErrMsg;
        }

        if (!(o.AppSecret.Length == 40))
        {
            strErrMsg = "AppSecret长度应为40。";
            o.SetErrInfo(strErrMsg, "该店铺AppSecret错误！");
            return strErrMsg;
        }

        // Reached only when every field check passes; API4CheckShop returns an empty string, so
        // this result means success.
        return API4CheckShop(o);
    }

    private string API4CheckShop(ShopConfig o)
    {
        string strErrMsg = string.Empty;
        return strErrMsg;
    }
    private bool IsTokenFormat(string str)
    {
        // Matches one or more ASCII letters or digits and nothing else, so hyphens, spaces or
        // underscores fail.
        string reg = "^[A-Za-z0-9]{1,}$";
        return System.Text.RegularExpressions.Regex.IsMatch(str, reg);
    }

    #endregion
}
