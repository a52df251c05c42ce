/*
 * Builds a detail view of one item from separate DAO reads, and turns an edited view back into
 * table records for saving. GetItemDetail gathers shop, base info, picture list, content and
 * property lists, all keyed by the same item id. UpdateItem goes the other way through
 * GetAlibabaInfo. That method finds an online key in the first picture path holding a tool-code
 * folder and re-stores every picture through ImageOperator with that key. It then derives a
 * summary Sp_item from the detailed record before handing everything to the DAO in one call. The
 * remaining public methods pass straight through to the DAO.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IDao;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.Tool.ComModule.Item.ViewEntity;
namespace Renrafen.Tool.ComModule.Item.Service
{
    internal class ItemAlibabaService : CommonBaseService, IItemAlibabaService
    {
        /// <summary>
        /// Single DAO behind every read and write here; the constructor sets it and registers it
        /// with the base service.
        /// </summary>
        private IItemAlibabaDao _dao = null;
        private ImageOperator _imageOperator = null;

        public ItemAlibabaService(IItemAlibabaDao dao)
            : base()
        {
            this._dao = dao;
            this.RegisterDao(this._dao);
            this._imageOperator = new ImageOperator();
        }

        #region IItemAlibabaService 成员

        /// <summary>
        /// Each part comes from its own DAO call on itemId. SysSortId is assigned only after
        /// GetBaseInfoAlibabaViewEntity returns, because it is stored on that sub-entity.
        /// </summary>
        public ItemAlibabaViewEntity GetItemDetail(int itemId)
        {
            ItemAlibabaViewEntity viewEntity = new ItemAlibabaViewEntity();
            viewEntity.SysShop = this._dao.GetSysShop(itemId);
            viewEntity.BaseInfoAlibabaViewEntity = this.GetBaseInfoAlibabaViewEntity(itemId);
            viewEntity.BaseInfoAlibabaViewEntity.SysSortId = this.GetSysSortId(itemId);
            viewEntity.Content = this._dao.GetContent(itemId);
            viewEntity.SpPropertyList = this._dao.GetSpPropertyList(itemId);
            viewEntity.SpSellPropertyList = this._dao.GetSpSellPropertyList(itemId);

            return viewEntity;
        }

        /// <summary>
        /// 获取基本信息实体
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        private BaseInfoAlibabaViewEntity GetBaseInfoAlibabaViewEntity(int itemId)
        {
            BaseInfoAlibabaViewEntity baseInfoAlibabaViewEntity = new BaseInfoAlibabaViewEntity();
            baseInfoAlibabaViewEntity.Sp_item = this._dao.GetItem(itemId);
            baseInfoAlibabaViewEntity.sp_AlibabaItem = this._dao.GetAlibabaItem(itemId);

            // Each stored picture becomes a PictureInfo with an absolute path: startup folder
            // "C:\App" plus Localpath "img\a.jpg" gives "C:\App\img\a.jpg". When the DAO returns
            // null or no rows, PictureInfoList is not assigned here.
            IList<Sp_pictures> spPicturesList = this._dao.GetSpPicturesList(itemId);
            if (spPicturesList != null && spPicturesList.Count > 0)
            {
                List<PictureInfo> list = new List<PictureInfo>();
                PictureInfo pictureInfo = null;
                foreach (Sp_pictures spPictures in spPicturesList)
                {
                    pictureInfo = new PictureInfo();
                    pictureInfo.Id = spPictures.Id;
                    pictureInfo.FullPath = System.Windows.Forms.Application.StartupPath + @"\" + spPictures.Localpath;
                    pictureInfo.PicKey = CommonUtil.DataConvert.ToLong(spPictures.Keys);
                    pictureInfo.PicIndex = spPictures.Picindex;

                    list.Add(pictureInfo);
                }
                baseInfoAlibabaViewEntity.PictureInfoList = list;
            }            
            // This uses the same DAO call as SpSellPropertyList in GetItemDetail, so the
            // sell-property list is read twice per detail load.
            baseInfoAlibabaViewEntity.SpSellProList = this._dao.GetSpSellPropertyList(itemId);

            return baseInfoAlibabaViewEntity;
        }

        /// <summary>
        /// 获取SysSortId
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        private int GetSysSortId(int itemId)
        {
            return this._dao.GetSysSortId(itemId);
        }

        public int CreateTestItem(ItemAlibabaViewEntity viewEntity)
        { 
            return 0;
        }

        public void DeleteTestItem(int testItemId)
        {
            
        }

        public void UpdateTestItem(int testItemId)
        {
        }

        /// <summary>
        /// Converts the view into table records first, so GetAlibabaInfo's rules and exceptions
        /// apply before the DAO is called.
        /// </summary>
        public void UpdateItem(ItemAlibabaViewEntity viewEntity, int itemId)
        {
            ItemAlibabaTablesInfo alibabaInfo = this.GetAlibabaInfo(viewEntity);            
            this._dao.UpdateItem(alibabaInfo, itemId);
        }

        /// <summary>
        /// 获取在线Key
        /// </summary>
        /// <param name="pictureInfo"></param>
        /// <returns></returns>
        private string GetOnlineKey(PictureInfo pictureInfo)
        {
            // Returns the path segment between a "\ToolCode\" folder, matched case-insensitively,
            // and the last separator. With ToolCode "T1" and path "C:\App\T1\abc\x.jpg", the match
            // is at 6, the start at 10 and the last backslash at 13, giving "abc". A match at
            // index 0 is not accepted. A file directly inside the tool folder yields an empty key.
            // The forward-slash form is tried only when the backslash form is not found at all.
            string onlineKey = string.Empty;
            if (pictureInfo != null && pictureInfo.FullPath != null)
            {
                string temStr = @"\" + this.ToolCode + @"\";
                if (pictureInfo.FullPath.IndexOf(temStr, StringComparison.OrdinalIgnoreCase) > 0)
                {
                    int startIndex = pictureInfo.FullPath.IndexOf(temStr, StringComparison.OrdinalIgnoreCase) + temStr.Length;
                    int lastLength = pictureInfo.FullPath.LastIndexOf(@"\");
                    if (lastLength > startIndex)
                    {
                        onlineKey = pictureInfo.FullPath.Substring(startIndex, lastLength - startIndex);
                    }
                }
                else
                {
                    temStr = "/" + this.ToolCode + "/";
                    if (pictureInfo.FullPath.IndexOf(temStr, StringComparison.OrdinalIgnoreCase) > 0)
                    {
                        int startIndex = pictureInfo.FullPath.IndexOf(temStr, StringComparison.OrdinalIgnoreCase) + temStr.Length;
                        int lastLength = pictureInfo.FullPath.LastIndexOf(@"/");
                        if (lastLength > startIndex)
                        {
                            onlineKey = pictureInfo.FullPath.Substring(startIndex, lastLength - startIndex);
                        }
                    }
                }
            }
            return onlineKey;
        }

        /// <summary>
        /// 获取在线Key 根据基本信息视图实体类
        /// </summary>
        /// <param name="baseInfoAlibabaViewEntity">基本信息视图实体类</param>
        /// <returns></returns>
        private string GetOnlineKey(BaseInfoAlibabaViewEntity baseInfoAlibabaViewEntity)
        {
            // Scans the pictures in list order and returns the first non-empty key. It returns
            // empty when there are no pictures or none yields a key.
            if (baseInfoAlibabaViewEntity == null) { return string.Empty; }

            string onlineKey = string.Empty;
            if (baseInfoAlibabaViewEntity.PictureInfoList != null && baseInfoAlibabaViewEntity.PictureInfoList.Count > 0)
            {
                PictureInfo pictureInfo = null;
                for (int i = 0; i < baseInfoAlibabaViewEntity.PictureInfoList.Count; i++)
                {
                    pictureInfo = baseInfoAlibabaViewEntity.PictureInfoList[i];
                    onlineKey = this.GetOnlineKey(pictureInfo);
                    if (!string.IsNullOrEmpty(onlineKey))
                    { break; }
                }
            }
            return onlineKey;
        }

        /// <summary>
        /// 获取保存的实体类对象
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <returns></returns>
        private ItemAlibabaTablesInfo GetAlibabaInfo(ItemAlibabaViewEntity viewEntity)
        {
            // Only the view itself is null-checked. BaseInfoAlibabaViewEntity, its sp_AlibabaItem,
            // its Sp_item and Priceranges are all dereferenced below, so they must be set.
            if (viewEntity == null) { throw new Exception("获取不到商品信息"); }

            ItemAlibabaTablesInfo tablesInfo = new ItemAlibabaTablesInfo();
            string onlineKey = string.Empty;
            // An empty list still enters this branch. The key is then empty and GetPicInfoList
            // returns null, so SpPicturesList stays null.
            if (viewEntity.BaseInfoAlibabaViewEntity.PictureInfoList != null)
            {
                onlineKey = this.GetOnlineKey(viewEntity.BaseInfoAlibabaViewEntity);
                tablesInfo.SpPicturesList = this.GetPicInfoList(viewEntity.BaseInfoAlibabaViewEntity.PictureInfoList, onlineKey);
            }

            tablesInfo.SpAlibabaItem = viewEntity.BaseInfoAlibabaViewEntity.sp_AlibabaItem;
            tablesInfo.SpItemContent = new Sp_itemContent() { Content = viewEntity.Content };
            tablesInfo.SpPropertyList = viewEntity.SpPropertyList;
            tablesInfo.SpSellPropertyList = viewEntity.SpSellPropertyList;

            // A fresh Sp_item carries only name, valid date, photo, count and price. The name
            // comes from the detailed record's subject, not from the loaded Sp_item.
            Sp_item sp_item = new Sp_item();
            sp_item.Name = tablesInfo.SpAlibabaItem.Subject;
            sp_item.Validdate = viewEntity.BaseInfoAlibabaViewEntity.Sp_item.Validdate;
            if (tablesInfo.SpPicturesList != null && tablesInfo.SpPicturesList.Count > 0)
            {
                // The photo is the converted local path of the first kept picture, not its
                // original path.
                sp_item.Photo = tablesInfo.SpPicturesList[0].Localpath;
            }            
            sp_item.Nums = tablesInfo.SpAlibabaItem.Amountonsale;

            // 价格区间的
            string priceranges = tablesInfo.SpAlibabaItem.Priceranges;
            // Ranges are separated by backticks, and each range is "count:price". Only the first
            // range's price is used: "1:12.5`10:11" gives "1:12.5" and then 12.5. Without a colon,
            // Price is left unset.
            string[] priceRangesArr = priceranges.Split('`');
            string[] priceInfo;
            if (priceRangesArr != null && priceRangesArr.Length > 0)
            {
                priceInfo = priceRangesArr[0].Split(':');
                if (priceInfo != null && priceInfo.Length > 1)
                {
                    sp_item.Price = CommonUtil.DataConvert.ToDecimal(priceInfo[1]);
                }
            }

            tablesInfo.SpItem = sp_item;

            return tablesInfo;
        }

        /// <summary>
        /// 获取图片信息列表
        /// </summary>
        /// <param name="picInfoList"></param>
        /// <returns></returns>
        private IList<Sp_pictures> GetPicInfoList(List<PictureInfo> picInfoList, string onlineKey)
        {
            // Returns null rather than an empty list for null or empty input. Callers test for
            // null before using the result.
            if (picInfoList == null || picInfoList.Count <= 0) { return null; }

            bool isOnlineKey = false;
            if (!string.IsNullOrEmpty(onlineKey)) { isOnlineKey = true; }

            IList<Sp_pictures> sp_picturesList = new List<Sp_pictures>();
            Sp_pictures sp_pictures = null;
            ImageOperator imageOperator = new ImageOperator();
            int i = 0;
            foreach (PictureInfo pictureInfo in picInfoList)
            {
                // Entries with an empty FullPath are skipped, and i advances only for kept ones.
                // Picindex is therefore renumbered 0..n-1 in list order, ignoring the incoming
                // PicIndex. For example, three pictures with the middle one empty get indexes 0
                // and 1.
                if (!string.IsNullOrEmpty(pictureInfo.FullPath))
                {
                    sp_pictures = new Sp_pictures();
                    // Localpath becomes whatever TransPicture returns for the full path, tool code
                    // and online key. The boolean flag tells it whether a key was found.
                    sp_pictures.Localpath = imageOperator.TransPicture(pictureInfo.FullPath, this.ToolCode, onlineKey, TransPictureType.Item, isOnlineKey);
                    sp_pictures.Picindex = i;

                    sp_picturesList.Add(sp_pictures);
                    i++;
                }
            }
            return sp_picturesList;
        }

        /// <summary>
        /// 获取可销售的宝贝数量
        /// </summary>
        /// <param name="sellProInfos"></param>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public int GetCanSellCount(string sellProInfos, int itemId)
        {
            // sellProInfos is passed to the DAO unchanged, so its format is whatever the DAO
            // expects.
            return _dao.GetCanSellCount(sellProInfos, itemId);
        }

        /// <summary>
        /// 更新阿里巴巴宝贝信息
        /// </summary>
        public void UpdateAlibabaItem(Sp_alibabaItem alibabaItem, int itemId)
        {
            _dao.UpdateAlibabaItem(alibabaItem, itemId);
        }

        #endregion        
    }
}
