/*
 * Reads and deletes stored shops through IShopSetDao and builds the platform choices shown for
 * them. The platform list comes from ToolServer.SysData. It is optionally narrowed to the
 * requested ids and then limited to a fixed set of ids. Shop records are mapped to view entities,
 * and stored credentials are decrypted through RijndaelCrypt.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Service
{
    internal class ShopSetService : IShopSetService
    {
        IShopSetDao _dao = null;
        public ShopSetService(IShopSetDao dao)
        {
            _dao = dao;
        }       

       

        /// <summary>
        /// 删除指定的网店
        /// </summary>
        /// <param name="shopId">网店ID</param>
        public void DelShop(int shopId)
        {
            // Non-positive ids and ids with no stored shop are ignored silently, so the DAO delete
            // runs only for an existing record.
            if (shopId <= 0)
            {
                return;
            }
            Sys_shop shop = _dao.GetShopById(shopId);
            if (shop == null)
            {
                return;
            }
            _dao.DeleteShop(shopId);
        }

        /// <summary>
        /// With sysIds null or empty no narrowing happens; GetSysList calls it that way.
        /// </summary>
        public IList<BeanWithImg> GetSysListBySys(int[] sysIds)
        {
            IList<Sys_sysInfo> dataSource = Renrafen.ToolBox.Tool.ToolServer.SysData.GetSysInfos();
            IList<BeanWithImg> result = new List<BeanWithImg>();
            // 如果指定了支持的系统，则检查一遍
            if (dataSource != null && dataSource.Count > 0)
            {
                if(sysIds != null && sysIds.Length>0)
                {
                    // Entries not found in sysIds are removed in place. Decrementing i after
                    // Remove stops the entry that shifts into slot i from being skipped.
                    for (int i = 0; i < dataSource.Count; ++i)
                    {
                        bool bFind = false;
                        for (int j = 0; j < sysIds.Length; ++j)
                        {
                            if (dataSource[i].Id == sysIds[j])
                            {
                                bFind = true;
                                break;
                            }
                            else if (dataSource[i].Id == 1 && sysIds[j] == 99)//淘宝mall
                            {
                                dataSource[i].Id = 99;
                                bFind = true;
                                break;
                            }
                        }
                        if (!bFind)
                        {
                            dataSource.Remove(dataSource[i]);
                            --i;
                        }
                    }
                }

                BeanWithImg temp = null;
                for (int i = 0; i < dataSource.Count; ++i)
                {
                    // Only the ten ids listed here produce a result entry; other platforms are
                    // left out even when requested.
                    if (dataSource[i].Id == 1 
                        || dataSource[i].Id == 7 
                        || dataSource[i].Id == 9 
                        || dataSource[i].Id == 18 
                        || dataSource[i].Id == 22 
                        || dataSource[i].Id == 20 
                        || dataSource[i].Id == 43
                        || dataSource[i].Id == 99
                        || dataSource[i].Id==44
                        || dataSource[i].Id == 31)
                    {
                        if ((sysIds == null || sysIds.Length <= 0)
                            && dataSource[i].Id == 8)
                        {
                            continue;
                        }

                        temp = new BeanWithImg();
                        temp.Name = dataSource[i].Name;
                        temp.Value = dataSource[i].Id.ToString();
                        // Value holds the platform id as a string, and the image is fetched for
                        // the same id.
                        temp.Img = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(dataSource[i].Id);
                        result.Add(temp);
                    }
                }
                return result;
            }
            return result;
        }

        public IList<BeanWithImg> GetSysList()
        {
            return this.GetSysListBySys(null);
        }

        public IList<ShopViewEntity> GetShops()
        {
            return this.GetShopsInternal();
        }

        private IList<ShopViewEntity> GetShopsInternal()
        {
            IList<ShopViewEntity> list = new List<ShopViewEntity>();
            ShopViewEntity eneity = null;
            IList<Sys_shop> shoplist = _dao.GetShops();
            for (int i = 0; i < shoplist.Count; ++i)
            {
                eneity = new ShopViewEntity();
                eneity.Acount = shoplist[i].Username;
                eneity.AppKey = shoplist[i].Appkey;
                eneity.AppSecret = shoplist[i].Appsecret;
                // Only shops with system id 5 get AppSecret decrypted and AwsSecret copied and
                // decrypted. For other systems AppSecret stays as stored and AwsSecret is not set.
                // Empty values skip decryption.
                if (shoplist[i].Sysid == 5)
                {
                    if (!string.IsNullOrEmpty(eneity.AppSecret))
                    {
                        eneity.AppSecret = RijndaelCrypt.DecryptTo(eneity.AppSecret);
                    }
                    eneity.AwsSecret = shoplist[i].Awssecret;
                    if (!string.IsNullOrEmpty(eneity.AwsSecret))
                    {
                        eneity.AwsSecret = RijndaelCrypt.DecryptTo(eneity.AwsSecret);
                    }
                }
                eneity.AuthCode = shoplist[i].Authcode;
                // AuthCode is decrypted for every system whenever it is not empty.
                if (!string.IsNullOrEmpty(eneity.AuthCode))
                {
                    eneity.AuthCode = RijndaelCrypt.DecryptTo(eneity.AuthCode);
                }
                eneity.Remark = shoplist[i].Remark;
                eneity.SysId = shoplist[i].Sysid;
                eneity.ShopId = shoplist[i].Id;
                eneity.ShopName = shoplist[i].Name;
                eneity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(shoplist[i].Sysid);
                eneity.SysName = this.GetSysName(shoplist[i].Sysid);
                eneity.StateInfo = "";
                list.Add(eneity);
            }
            return list;
        }
        /// <summary>
        /// Resolves a system id through ToolServer.SysData and falls back to a fixed placeholder
        /// name when the id is unknown.
        /// </summary>
        private string GetSysName(int sysId)
        {
            Sys_sysInfo sys = Renrafen.ToolBox.Tool.ToolServer.SysData.GetSysInfoById(sysId);
            if (sys == null)
            {
                return "未知平台";
            }
            return sys.Name;
        }

    }
}
