/*
 * Shared base for the platform shop services. CheckDefault validates the common fields and their
 * uniqueness through the shop DAO. InserOrUpdateShop maps a ShopViewEntity onto a Sys_shop row and
 * saves it. A save from a thread other than the one owning ToolServer.InvokeLabel goes through a
 * progress-bar runner and an object-array adapter; otherwise it runs directly. Only a newly
 * created row triggers a refresh of the shop base data after it is stored.
 */
using System;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IDao;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 网店服务类
    /// </summary>
    class ShopService
    {
        private IShopSetDao _shopSetDao = null;

        public ShopService(IShopSetDao shopSetDao)
        {
            _shopSetDao = shopSetDao;
        }

        /// <summary>
        /// Adapter for ExcuteDelegate: the shop arrives as the first argument. Anything that is not
        /// a ShopViewEntity becomes null and is ignored by the internal save.
        /// </summary>
        private object InserOrUpdateShop(params object[] parms)
        {
            if (parms != null && parms.Length >= 1)
            {
                ShopViewEntity shop = parms[0] as ShopViewEntity;
                InserOrUpdateShopInternal(shop);
            }
            return null;
        }
        private void InserOrUpdateShopInternal(ShopViewEntity shop)
        {
            if(shop==null)
            {
                return;
            }

            DbEntity.Sys_shop oldData = null;
            // Lookup order: by id when the view has a positive id, then by system and account
            // through GetShopBySysIdAndAcountContainsDel. A new row is created only when both
            // miss. Any row found has Isdelete reset to 0 below.
            if (shop.ShopId > 0)
            {
                oldData = _shopSetDao.GetShopById(shop.ShopId);
            }

            //是否更新到店铺基础记录中
            bool isUpdateShopBaseData = false;
            if (oldData == null)
            {
                oldData = _shopSetDao.GetShopBySysIdAndAcountContainsDel(shop.SysId, shop.Acount);
                if (oldData == null)
                {
                    oldData = new DbEntity.Sys_shop();
                    oldData.Crtdate = DateTime.Now;
                    //只有新增店铺信息时，才需要更新到基础记录去
                    isUpdateShopBaseData = true;
                }
            }

            // YouZan rows always overwrite the key and both secrets, even with empty values, and
            // store non-empty secrets encrypted with RijndaelCrypt. Other platforms overwrite only
            // with non-empty values, take key and app secret only for Weidian, and store them as
            // given.
            if (shop.SysId == (int)SysEnum.YouZan)
            {
                oldData.Appkey = shop.AppKey;
                oldData.Appsecret = shop.AppSecret;
                if (!string.IsNullOrEmpty(oldData.Appsecret))
                {
                    oldData.Appsecret = RijndaelCrypt.EncryptTo(oldData.Appsecret);
                }
                oldData.Awssecret = shop.AwsSecret;
                if (!string.IsNullOrEmpty(oldData.Awssecret))
                {
                    oldData.Awssecret = RijndaelCrypt.EncryptTo(oldData.Awssecret);
                }

            }
            else
            {
                if (!string.IsNullOrEmpty(shop.AppKey)&&shop.SysId==(int)(SysEnum.Weidian))
                {
                    oldData.Appkey = shop.AppKey;
                }
                if (!string.IsNullOrEmpty(shop.AppSecret) && shop.SysId == (int)(SysEnum.Weidian))
                {
                    oldData.Appsecret = shop.AppSecret;
                }
                if (!string.IsNullOrEmpty(shop.AwsSecret))
                {
                    oldData.Awssecret = shop.AwsSecret;
                }
            }

            // These fields are rewritten on every save, which ties the row to the current login
            // user and clears Isdelete.
            oldData.Autologin = false;
            oldData.Isdelete = 0;
            oldData.Modifydate = DateTime.Now;
            oldData.Name = shop.ShopName;
            oldData.Remark = shop.Remark;
            oldData.Sszgusername = CurrentLoginUser.UserName;
            oldData.Sysid = shop.SysId;
            oldData.Username = shop.Acount;
            if (!string.IsNullOrEmpty(shop.ShopKey))
            {
                oldData.Processname = shop.ShopKey;
            }
            // AuthCode is replaced only when a new one was entered, so saving with an empty one
            // keeps the stored encrypted code.
            if (!string.IsNullOrEmpty(shop.AuthCode))
            {
                oldData.Processname = shop.ShopKey;
                oldData.Authcode =RijndaelCrypt.EncryptTo( shop.AuthCode);
            }

            _shopSetDao.InsertOrUpdateShop(oldData);

            if (isUpdateShopBaseData)
            {
                //刷新更新到基础记录中
                Tool.ToolServer.ShopData.RefreshShopBaseData(oldData.Id);
            }
        }

        /// <summary>
        /// 插入或更新网店信息
        /// </summary>
        /// <param name="shop"></param>
        public void InserOrUpdateShop(ShopViewEntity shop)
        {
            if (shop == null)
            {
                return;
            }

            // InvokeRequired is true off the thread that owns InvokeLabel. The save then goes
            // through the progress-bar runner instead of running inline.
            if (Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                ExcuteUseProgessBar.Excute("保存网店信息", new ExcuteDelegate(InserOrUpdateShop), shop);
            }
            else
            {
                InserOrUpdateShopInternal(shop);
            }
        }

        /// <summary>
        /// 检查网店数据的基本填写是否已经输入完整
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        protected string CheckDefault(ShopViewEntity shop)
        {
            string rs = string.Empty;
            // A null shop throws instead of returning a message. Every other failure returns its
            // message, marks the field through SetErrInfo and stops at the first one found.
            if (shop == null)
            {
                throw new Exception("网店参数不能为空");
            }
            if (string.IsNullOrEmpty(shop.Acount))
            {
                rs = "网店账号不能为空";
                shop.SetErrInfo(rs,"Acount");
                return rs;
            }
            if (string.IsNullOrEmpty(shop.ShopName))
            {
                rs = "网店名称不能为空";
                shop.SetErrInfo(rs, "ShopName");
                return rs;
            }

            // The trimmed name is written back to the shop, so the length check and the name
            // lookup use it. For example, '  My Shop  ' is checked as 'My Shop', 7 characters.
            shop.ShopName = shop.ShopName.Trim();
            if (shop.ShopName.Length > 30)
            {
                rs = "网店名称不能多于30个字符";
                shop.SetErrInfo(rs, "ShopName");
                return rs;
            }
            //检验网店账号是否重复
            DbEntity.Sys_shop crudeData = _shopSetDao.GetShopBySysIdAndAcount(shop.SysId, shop.Acount);
            // A match that carries the shop's own id is not a duplicate, so saving an edited shop
            // does not clash with itself.
            if (crudeData != null && crudeData.Id != shop.ShopId)
            {
                rs = "同一平台下不能有重复的网店账号";
                shop.SetErrInfo(rs, "Acount");
                return rs;
            }
            //校验网店名称是否重复
            crudeData = _shopSetDao.GetShopByName(shop.ShopName);
            if (crudeData != null && crudeData.Id != shop.ShopId)
            {
                rs = "网店名称重复，请更换网店名称";
                shop.SetErrInfo(rs, "ShopName");
                return rs;
            }
            return rs;
        }
 
        /// <summary>
        /// 通过系统标识获取对应的采集采集工具代码
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        private string GetToolCodeBySysId(int sysId)
        {
            string rs = string.Empty;
            switch (sysId)
            {
                //微店
                case 18:
                    rs = "SNATCH2WEIDIAN";
                    break;
                //蘑菇街
                case 20:
                    rs = "UPLOADMOGUJIE";
                    break;
                //有赞
                case 22:
                    rs = "SNATCH2QUAVEZA";
                    break;
                //淘宝网店
                case 1:
                    rs = "SNATCH2WEIDIAN";
                    break;
                //拍拍网店
                case 19:
                    break;
                //QQ网店
                case 21:
                    break;
            }
            return rs;
        }
    }
}
