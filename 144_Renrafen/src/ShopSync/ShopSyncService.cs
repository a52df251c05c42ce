/*
 * Saves a shop configuration as a local Sys_shop record after registering it with a remote
 * user-shop service, and separately validates a configuration. InserOrUpdateShop is the entry
 * point: when ToolServer.InvokeLabel reports InvokeRequired it goes through ExcuteUseProgessBar
 * with SaveShopCallback, otherwise it calls SaveShop directly. SaveShop finds or creates the
 * record and copies credentials, encrypting some of them depending on the system id. When an
 * AuthCode is present it also sends an authorization request through DefaultClient. It writes
 * locally only after AddOrUpdateUserShop succeeds. ValidateShop is not called on the save path, so
 * it must be run beforehand if its checks are wanted.
 */
using System;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using ShopAccountContracts;
using Renrafen.ApiClient;
using Renrafen.ApiClient.Service;
using SSFXSDK;
using SSFXSDK.Request.SSFXItem;
using SSFXSDK.Response.SSFXItem;
using ShopConfiguration;
using ServicePayment;
using App.Configuration;
using Resources2;
using Renrafen.ToolBox.Tool;


namespace ShopSync
{
    /// <summary>
    /// 添加或修改店铺
    /// </summary>
	class ShopSyncService
    {
        /// <summary>
        /// Data access for Sys_shop records. It is set once in the constructor and used for the
        /// lookups and for the final write.
        /// </summary>
        private IShopDao shopDao;
        public ShopSyncService(IShopDao o)
        {
            shopDao = null;
            shopDao = o;
        }

        /// <summary>
        /// Matches the ExcuteDelegate signature. It takes the ShopConfig from the first argument,
        /// ignores any others and returns null. A first argument that is not a ShopConfig becomes
        /// null through the as cast, and SaveShop then does nothing.
        /// </summary>
        private object SaveShopCallback(params object[] parms)
        {
            if (parms != null && parms.Length >= 1)
            {
                ShopConfig o = parms[0] as ShopConfig;
                SaveShop(o);
            }
            return null;
        }

        /// <summary>
        /// Finds the target record in this order: by the id from GetTimeout when it is positive,
        /// then by system id and account with deleted rows included, and otherwise a new record
        /// with Crtdate set. Only the new-record case sets isNew. If the remote registration fails
        /// the method throws and nothing is written locally.
        /// </summary>
        private void SaveShop(ShopConfig o)
        {
            if (o == null)
            {
                return;
            }
            Sys_shop shop = null;
            if (o.GetTimeout() > 0)
            {
                shop = shopDao.GetShopById(o.GetTimeout());
            }
            bool isNew = false;
            if (shop == null)
            {
                // Deleted rows are included, so re-adding a deleted account reuses its row.
                // Isdelete is reset to 0 below.
                shop = shopDao.GetShopBySysIdAndAcountContainsDel(o.SystemId, o.Acount);
                if (shop == null)
                {
                    shop = new Sys_shop();
                    shop.Crtdate = DateTime.Now;
                    isNew = true;
                }
            }
            // For system id 5 the key and both secrets are copied as given, so empty input clears
            // the stored values. Non-empty secrets are stored encrypted with RijndaelCrypt.
            if (o.SystemId == 5)
            {
                shop.Appkey = o.AppKey;
                shop.Appsecret = o.AppSecret;
                if (!string.IsNullOrEmpty(shop.Appsecret))
                {
                    shop.Appsecret = RijndaelCrypt.EncryptTo(shop.Appsecret);
                }
                shop.Awssecret = o.AwsSecret;
                if (!string.IsNullOrEmpty(shop.Awssecret))
                {
                    shop.Awssecret = RijndaelCrypt.EncryptTo(shop.Awssecret);
                }
            }
            else if (o.SystemId == 26)
            {
                // System id 26 sets only the key and the encrypted secret. Awssecret keeps its
                // previous value.
                shop.Appkey = o.AppKey;
                shop.Appsecret = o.AppSecret;
                if (!string.IsNullOrEmpty(shop.Appsecret))
                {
                    shop.Appsecret = RijndaelCrypt.EncryptTo(shop.Appsecret);
                }
            }
            else
            {
                // For other systems only non-empty values overwrite, so blank input keeps the
                // existing credentials. The key and secret are taken only when the system id is 0
                // and are stored unencrypted. Awssecret is copied for any system, also
                // unencrypted.
                if (!string.IsNullOrEmpty(o.AppKey) && o.SystemId == 0)
                {
                    //淘宝AppKey和AppSecret不进行加密
                    shop.Appkey = o.AppKey;
                }
                if (!string.IsNullOrEmpty(o.AppSecret) && o.SystemId == 0)
                {
                    //淘宝AppKey和AppSecret不进行加密
                    shop.Appsecret = o.AppSecret;
                }
                if (!string.IsNullOrEmpty(o.AwsSecret))
                {
                    shop.Awssecret = o.AwsSecret;
                }
            }
            // These fields are overwritten on every save, whether the record is new or existing.
            // Remark is set again below from the remote ShopId.
            shop.Autologin = false;
            shop.Isdelete = 0;
            shop.Modifydate = DateTime.Now;
            shop.Name = o.ShopName;
            shop.Remark = o.GetRemark();
            shop.Sszgusername = CurrentLoginUser.UserName;
            shop.Sysid = o.SystemId;
            shop.Username = o.Acount;
            if (!string.IsNullOrEmpty(o.GetCategory()))
            {
                //Processname用于保存授权的时候得到的AppToken
                shop.Processname = o.GetCategory();
            }
            // A non-zero Code or any exception from the authorization request is only logged, so
            // the save continues either way.
            if (!string.IsNullOrEmpty(o.AuthCode))
            {
                try
                {
                    //尚上飞翔
                    DefaultClient client = new DefaultClient(ConfigReader.ReadPrimaryConfig(), ConfigReader.GetPrimaryConfig(), ConfigReader.GetSecondaryConfig(), CurrentLoginUser.UserName, CurrentLoginUser.Sequence);
                    SaveShopRequest request = new SaveShopRequest();
                    request.SysId = o.SystemId;
                    request.ShopKey = o.GetCategory();  //ShopKey用于保存授权的时候得到的AppToken   
                    request.ShopAccount = o.Acount;
                    request.ShopName = o.ShopName;
                    request.SysAppkey = o.AppKey;
                    request.AuthCode = o.AuthCode;
                    request.RefreshCode = o.GetTag();
                    // AuthEndTime is the current local time in yyyy-MM-dd HH:mm:ss form.
                    request.AuthEndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    PayCheckService payService = new PayCheckService();
                    if (payService != null)
                    {
                        // OrderEndTime comes from the service expiry date for the mapped service
                        // type. It falls back to the current time when there is no response or no
                        // expiry date.
                        string serviceType = GetServiceType(o.SystemId);
                        GetUserServiceResponse userService = payService.GetUserService(serviceType, true);
                        if (userService != null && !string.IsNullOrEmpty(userService.ExpiryDate))
                        {
                            request.OrderEndTime = userService.ExpiryDate;
                        }
                        else
                        {
                            request.OrderEndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                    }
                    SaveShopResponse response = client.Execute<SaveShopResponse>(request);
                    // Only a non-null response whose Code is not "0" takes the failure branch. A
                    // null response takes the success branch.
                    if (response != null && response.Code != "0")
                    {
                        Log.WriteLog("尚上飞翔仓库授权失败=============ShopKey=" + "，Code=" + response.Code + "，Msg=" + response.Msg);
                    }
                    else
                    {
                        Log.WriteLog("添加或修改店铺，AuthCode=" + o.Acount + "授权成功！");
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog("添加或修改店铺，SaveShop" + o.SystemId
                                 + "，保存shopkey"
                                 + "，出现异常：" +
                                 ex.ToString());
                }
                //Processname用于保存授权的时候得到的AppToken
                shop.Processname = o.GetCategory();
                // When an AuthCode is present, Processname is set from GetCategory even if that
                // value is empty. The AuthCode is stored encrypted.
                shop.Authcode = RijndaelCrypt.EncryptTo(o.AuthCode);
            }

            // Sends the values already on the record, so for system ids 5 and 26 the secrets sent
            // are the encrypted forms. A null or error response is logged and thrown before any
            // local write.
            InsertOrUpdateUserShopResponse shopResponse = UserService.AddOrUpdateUserShop(CurrentLoginUser.Sequence, shop.Sysid, shop.Username, shop.Name, shop.Appkey, shop.Appsecret, shop.Awssecret, shop.Authcode, 0, string.Empty);
            if (shopResponse == null || shopResponse.IsError)
            {
                string message = string.Empty;
                if (shopResponse == null)
                {
                    message = "[同步网络店铺信息]结果返回空";
                }
                else
                {
                    message = shopResponse.ErrorMessage + "跳转ErrorCode=" + shopResponse.ErrorCode + StringTable.GetText2(1628);
                }
                Log.WriteLog(message);
                throw new Exception(message);
            }
            // The remote ShopId replaces the remark that was copied from the config.
            shop.Remark = shopResponse.ShopId;

            shopDao.InsertOrUpdateShop(shop);
            // Base data is refreshed only for records created in this call, and only after the
            // local write.
            if (isNew)
            {
                ToolServer.ShopData.RefreshShopBaseData(shop.Id);
            }
        }

        /// <summary>
        /// A null config is ignored. When InvokeRequired is set, the save runs through
        /// ExcuteUseProgessBar under the "saveShop" action. Otherwise it runs on the current
        /// thread.
        /// </summary>
        public void InserOrUpdateShop(ShopConfig o)
        {
            if (o == null)
            {
                return;
            }
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                string ac = "saveShop";
                ExcuteDelegate callback = new ExcuteDelegate(SaveShopCallback);
                ExcuteUseProgessBar.Excute(ac, callback, o);
            }
            else
            {
                SaveShop(o);
            }
        }

        /// <summary>
        /// 验证
        /// </summary>
        /// <returns></returns>
        protected string ValidateShop(ShopConfig o)
        {
            // Returns an empty string when the config is valid, otherwise the first failing
            // message, which is also recorded on the config through SetErrInfo. Checks run in this
            // order: account present, name present, trimmed length, account unique, name unique.
            string message = string.Empty;
            if (o == null)
            {
                throw new Exception("SHOP is null!");
            }
            if (string.IsNullOrEmpty(o.Acount))
            {
                message = "店铺账号不能为空!";
                o.SetErrInfo(message, StringTable.GetText2(34394));
                return message;
            }
            if (string.IsNullOrEmpty(o.ShopName))
            {
                message = "店铺名称不能为空!";
                o.SetErrInfo(message, StringTable.GetText2(34430));
                return message;
            }
            // The name is trimmed on the config itself before the length check. A 32-character
            // name with one space at each end trims to 30, passes, and stays trimmed.
            o.ShopName = o.ShopName.Trim();
            if (o.ShopName.Length > 30)
            {
                message = "店铺名称不能超过30个字符!";
                o.SetErrInfo(message, StringTable.GetText2(34430));
                return message;
            }
            Sys_shop shop = shopDao.GetShopBySysIdAndAcount(o.SystemId, o.Acount);
            // A match passes only when its Id equals GetTimeout. With GetTimeout 7, an existing
            // row with Id 7 passes and a row with Id 9 fails.
            if (shop != null && shop.Id != o.GetTimeout())
            {
                message = "店铺账号已经存在!";
                o.SetErrInfo(message, StringTable.GetText2(34394));
                return message;
            }
            // The name lookup takes no system id, so the check applies regardless of system.
            shop = shopDao.GetShopByName(o.ShopName);
            if (shop != null && shop.Id != o.GetTimeout())
            {
                message = "店铺名称已经存在!";
                o.SetErrInfo(message, StringTable.GetText2(34430));
                return message;
            }
            
            return message;
        }
        /// <summary>
        /// Maps a system id to the service type used for the expiry lookup. Unlisted ids, and the
        /// two cases that break without assigning, return an empty string.
        /// </summary>
        private string GetServiceType(int sysid)
        {
            string serviceType = string.Empty;
            switch (sysid)
            {
                case (int)EnumSysType.HuangM:  //黄金酷租租
                    serviceType = ServiceTypeConst.HJKZZ;
                    break;
                case (int)EnumSysType.MGJinxuan: //蘑菇街精选
                    serviceType = ServiceTypeConst.MGJX;
                    break;
                case (int)EnumSysType.PDDpifa: //拼多多批发
                    serviceType = ServiceTypeConst.PDDPF;
                    break;
                case (int)EnumSysType.MyTaoShop://淘宝C店
                    serviceType = ServiceTypeConst.HJKZZ;
                    break;
                case (int)EnumSysType.DYTShop://抖音小店
                    break;
                case (int)EnumSysType.KSShop://快手小店
                    break;
            }
            return serviceType;
        }
    }
}
