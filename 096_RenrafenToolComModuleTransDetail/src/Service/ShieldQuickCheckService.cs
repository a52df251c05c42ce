/*
 * Builds and saves picture-shield check data for items. GetShieldChkEntityByItemIdLst reads an
 * item's main pictures, selling-property pictures and desktop and mobile description pictures
 * through ICommonTransDetailDao, and pairs each one with its stored state. SaveShieldCheckRes
 * writes an edited entity back. BatchClearItemShieldById chains the two: it marks every shielded
 * picture for removal and saves. The ShieldCheckEntity dictionaries carry state between reading
 * and saving, so callers editing them must keep the key formats. Deleting items is handed to
 * ITransDetailResultDao.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.IDao;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;

namespace Renrafen.Tool.ComModule.TransDetail.Service
{
    /// <summary>
    /// 图盾快速审核：商品图片的图盾状态按检测结果保存在商品数据中——
    /// 主图 Sp_pictures.Ismodify=1，销售属性图 Sp_property.Url="1"，
    /// 详情图 Sp_itemContent.Faultreason = "电脑端详情图&amp;手机端详情图"，每段为 "图片地址,状态;…"(状态1为图盾)
    /// </summary>
    class ShieldQuickCheckService : CommonBaseService, IShieldQuickCheckService
    {
        private const string ShieldState = "1";
        private const string NormalState = "0";
        /// <summary>
        /// "-1" exists only in memory, to mark a description picture for removal. JoinStates leaves
        /// such entries out, so it is never written to Faultreason.
        /// </summary>
        private const string DeletedState = "-1";

        private ICommonTransDetailDao _commonTransDetailDao;
        private ITransDetailResultDao _transDetailResultDao;

        public ShieldQuickCheckService(ICommonTransDetailDao commonTransDetailDao, ITransDetailResultDao transDetailResultDao)
        {
            _commonTransDetailDao = commonTransDetailDao;
            _transDetailResultDao = transDetailResultDao;
            RegisterDao(_commonTransDetailDao);
            RegisterDao(_transDetailResultDao);
        }

        /// <summary>
        /// 含有图盾图片的商品的检测对象(没有图盾图片的商品不返回)
        /// </summary>
        public IList<ShieldCheckEntity> GetShieldChkEntityByItemIdLst(IList<int> itemIdLst)
        {
            // A null id list yields an empty result rather than null.
            IList<ShieldCheckEntity> entityList = new List<ShieldCheckEntity>();
            if (itemIdLst == null)
            {
                return entityList;
            }
            foreach (int itemId in itemIdLst)
            {
                // Ids of zero or below, and ids with no item, are skipped without error.
                Sp_item item = itemId > 0 ? _commonTransDetailDao.GetItem(itemId) : null;
                if (item == null)
                {
                    continue;
                }
                ShieldCheckEntity entity = new ShieldCheckEntity();
                entity.ItemId = itemId;
                entity.ItemName = item.Name;
                entity.MainPicList = new Dictionary<string, bool>();
                // Pictures arrive sorted by Picindex. The first occurrence of a path wins, and
                // empty paths are ignored. The value is true only when Ismodify is 1.
                foreach (Sp_pictures picture in GetPictures(itemId))
                {
                    if (!string.IsNullOrEmpty(picture.Localpath) && !entity.MainPicList.ContainsKey(picture.Localpath))
                    {
                        entity.MainPicList[picture.Localpath] = picture.Ismodify == 1;
                    }
                }
                entity.DicSellProPicture = new Dictionary<string, string>();
                foreach (Sp_property property in GetSellPropertiesWithPicture(itemId))
                {
                    // Keys are "propertyId:state". For example, property 12 with Url "1" gives key
                    // "12:1", and any other Url gives "12:0". The value is the picture address.
                    entity.DicSellProPicture[property.Id + ":" + (property.Url == ShieldState ? ShieldState : NormalState)] = property.PicUrl;
                }
                Sp_itemContent content = _commonTransDetailDao.GetItemContent(itemId);
                string[] states = GetFaultreasonGroups(content);
                // Only pictures still found in the description get an entry. A state recorded for
                // a picture no longer present is dropped, and it disappears from Faultreason on
                // the next save.
                entity.DicSourcePicAndSState = GetContentPicStates(GetHtmlPictures(content == null ? null : content.Content), states[0]);
                entity.DicWireSourcePicAndSState = GetContentPicStates(GetWirelessPictures(content == null ? null : content.Wirelessdesc), states[1]);
                // An item is returned only if at least one of its four picture groups holds a
                // shielded picture.
                if (entity.MainPicList.ContainsValue(true) || entity.DicSellProPicture.Keys.Any(k => k.EndsWith(":" + ShieldState))
                    || entity.DicSourcePicAndSState.ContainsValue(ShieldState) || entity.DicWireSourcePicAndSState.ContainsValue(ShieldState))
                {
                    entityList.Add(entity);
                }
            }
            return entityList;
        }

        /// <summary>
        /// 保存审核页面的修改：主图按MainPicList重写(顺序、替换、删除)，属性图按DicSellProPicture改图片地址和状态，
        /// 详情图按替换表换地址、删掉状态为-1的图片，图盾状态写回
        /// </summary>
        public bool SaveShieldCheckRes(ShieldCheckEntity shieldCheckEty, Dictionary<string, string> dicContModifyRes, Dictionary<string, string> dicWirelessContModifyRes)
        {
            // A null entity or non-positive ItemId returns false before anything is read or
            // written.
            if (shieldCheckEty == null || shieldCheckEty.ItemId <= 0)
            {
                return false;
            }
            try
            {
                int itemId = shieldCheckEty.ItemId;
                if (shieldCheckEty.MainPicList != null)
                {
                    // Existing pictures are read before SavePictures deletes them, because the
                    // first one supplies the Shopid. With no existing pictures the Shopid is 0.
                    IList<Sp_pictures> pictures = GetPictures(itemId);
                    List<Sp_pictures> newPictures = new List<Sp_pictures>();
                    // The new main-picture order is the dictionary's enumeration order. A picture
                    // left out of MainPicList is deleted.
                    foreach (KeyValuePair<string, bool> mainPic in shieldCheckEty.MainPicList)
                    {
                        Sp_pictures picture = new Sp_pictures();
                        picture.Itemid = itemId;
                        picture.Shopid = pictures.Count > 0 ? pictures[0].Shopid : 0;
                        picture.Localpath = mainPic.Key;
                        picture.Ismodify = mainPic.Value ? 1 : 0;
                        newPictures.Add(picture);
                    }
                    SavePictures(itemId, newPictures);
                }
                if (shieldCheckEty.DicSellProPicture != null)
                {
                    foreach (Sp_property property in GetSellPropertiesWithPicture(itemId))
                    {
                        // The key is found by the prefix "Id:", and the colon keeps property 1
                        // from matching key "12:0". A property with no key gets an empty address
                        // and state 0.
                        string key = shieldCheckEty.DicSellProPicture.Keys.FirstOrDefault(k => k.StartsWith(property.Id + ":"));
                        property.PicUrl = key == null ? string.Empty : shieldCheckEty.DicSellProPicture[key];
                        property.Url = key != null && key.EndsWith(":" + ShieldState) ? ShieldState : NormalState;
                        _commonTransDetailDao.UpdateSpProperty(property);
                    }
                }
                // Description, mobile description and states are rewritten only if a content
                // record exists.
                Sp_itemContent content = _commonTransDetailDao.GetItemContent(itemId);
                if (content != null)
                {
                    content.Content = ChangeContentPictures(content.Content, dicContModifyRes, shieldCheckEty.DicSourcePicAndSState, false);
                    content.Wirelessdesc = ChangeContentPictures(content.Wirelessdesc, dicWirelessContModifyRes, shieldCheckEty.DicWireSourcePicAndSState, true);
                    // Desktop and mobile states are joined with '&'. For example,
                    // {"a.jpg":"1","b.jpg":"-1"} and an empty mobile map give "a.jpg,1&". A null
                    // map gives an empty segment.
                    content.Faultreason = JoinStates(shieldCheckEty.DicSourcePicAndSState) + "&" + JoinStates(shieldCheckEty.DicWireSourcePicAndSState);
                    _commonTransDetailDao.UpdateSpItemContent(content);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog("保存图盾审核结果出错", ex);
                return false;
            }
        }

        /// <summary>
        /// 去掉商品中所有图盾图片：图盾主图删除，图盾属性图清空，图盾详情图从详情中删除
        /// </summary>
        public void BatchClearItemShieldById(IList<int> itemIdLst)
        {
            if (itemIdLst == null)
            {
                return;
            }
            foreach (ShieldCheckEntity entity in GetShieldChkEntityByItemIdLst(itemIdLst))
            {
                // Shielded main pictures are dropped, so the save deletes them. Shielded property
                // keys are dropped, so the save clears those addresses and sets their state to 0.
                entity.MainPicList = entity.MainPicList.Where(p => !p.Value).ToDictionary(p => p.Key, p => p.Value);
                entity.DicSellProPicture = entity.DicSellProPicture.Where(p => !p.Key.EndsWith(":" + ShieldState)).ToDictionary(p => p.Key, p => p.Value);
                // Shielded description pictures become "-1", so ChangeContentPictures removes
                // their tags and JoinStates omits them. Null replacement maps mean no address is
                // swapped.
                entity.DicSourcePicAndSState = entity.DicSourcePicAndSState.ToDictionary(p => p.Key, p => p.Value == ShieldState ? DeletedState : p.Value);
                entity.DicWireSourcePicAndSState = entity.DicWireSourcePicAndSState.ToDictionary(p => p.Key, p => p.Value == ShieldState ? DeletedState : p.Value);
                SaveShieldCheckRes(entity, null, null);
            }
        }

        /// <summary>
        /// 删除商品(连同转换记录)
        /// </summary>
        public void BatchDelShieldItemById(IList<int> itemIdLst)
        {
            // Non-positive ids are filtered out, and the DAO is not called when none remain.
            List<int> itemIds = itemIdLst == null ? new List<int>() : itemIdLst.Where(id => id > 0).ToList();
            if (itemIds.Count > 0)
            {
                _transDetailResultDao.DeleteFilterTransferRecordAndItems(itemIds);
            }
        }

        private IList<Sp_pictures> GetPictures(int itemId)
        {
            IList<Sp_pictures> pictures = _commonTransDetailDao.GetItemPictures(itemId);
            return pictures == null ? new List<Sp_pictures>() : pictures.OrderBy(p => p.Picindex).ToList();
        }

        private IEnumerable<Sp_property> GetSellPropertiesWithPicture(int itemId)
        {
            IList<Sp_property> properties = _commonTransDetailDao.GetItemProperties(itemId);
            return properties == null ? new List<Sp_property>() : properties.Where(p => p.Issellpro == 1 && !string.IsNullOrEmpty(p.PicUrl));
        }

        /// <summary>
        /// 主图重写为给出的顺序，第一张作为商品主图
        /// </summary>
        private void SavePictures(int itemId, List<Sp_pictures> pictures)
        {
            // All main pictures are deleted, then reinserted with Picindex 0 to n-1 in list order.
            // The item's Photo follows the first picture, or becomes empty when the list is empty.
            // The item is only updated when that changes.
            _commonTransDetailDao.DeleteSpPicture(itemId);
            for (int i = 0; i < pictures.Count; i++)
            {
                pictures[i].Picindex = i;
                _commonTransDetailDao.InsertSpPictures(pictures[i]);
            }
            Sp_item item = _commonTransDetailDao.GetItem(itemId);
            string photo = pictures.Count > 0 ? pictures[0].Localpath : string.Empty;
            if (item != null && item.Photo != photo)
            {
                item.Photo = photo;
                _commonTransDetailDao.UpdateSpItem(item);
            }
        }

        /// <summary>
        /// Faultreason的电脑端、手机端两段(没有的为空)
        /// </summary>
        private string[] GetFaultreasonGroups(Sp_itemContent content)
        {
            // Splitting an empty string yields one empty element, so groups[0] always exists.
            // "a,1;b,0&c,1" gives "a,1;b,0" for desktop and "c,1" for mobile, and any segments
            // after a second '&' are ignored.
            string[] groups = (content == null || content.Faultreason == null ? string.Empty : content.Faultreason).Split('&');
            return new string[] { groups[0], groups.Length > 1 ? groups[1] : string.Empty };
        }

        /// <summary>
        /// 详情中的每张图片及其状态(记录里没有的为0)
        /// </summary>
        private Dictionary<string, string> GetContentPicStates(IList<string> pictures, string stateGroup)
        {
            Dictionary<string, string> dicStates = new Dictionary<string, string>();
            foreach (string entry in stateGroup.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int index = entry.LastIndexOf(',');
                if (index > 0)
                {
                    dicStates[entry.Substring(0, index)] = entry.Substring(index + 1);
                }
            }
            Dictionary<string, string> dicPicAndState = new Dictionary<string, string>();
            foreach (string picture in pictures)
            {
                // Every state other than "1" is read as "0", including a stray "-1".
                dicPicAndState[picture] = dicStates.ContainsKey(picture) && dicStates[picture] == ShieldState ? ShieldState : NormalState;
            }
            return dicPicAndState;
        }

        private string JoinStates(Dictionary<string, string> dicPicAndState)
        {
            if (dicPicAndState == null)
            {
                return string.Empty;
            }
            // Entries marked "-1" are left out, so removed pictures lose their stored state.
            return string.Join(";", dicPicAndState.Where(p => p.Value != DeletedState).Select(p => p.Key + "," + p.Value).ToArray());
        }

        private IList<string> GetHtmlPictures(string html)
        {
            List<string> pictures = new List<string>();
            if (!string.IsNullOrEmpty(html))
            {
                foreach (Match m in Regex.Matches(html, @"<img\b[^<>]*?\bsrc\s*=\s*[""']?\s*(?<src>[^\s""'<>]+)[^<>]*>", RegexOptions.IgnoreCase))
                {
                    // The src is HTML-decoded, so "&amp;" in the markup becomes "&" in the key.
                    // Duplicates are kept once, in first-seen order.
                    string src = HttpUtility.HtmlDecode(m.Groups["src"].Value);
                    if (!pictures.Contains(src))
                    {
                        pictures.Add(src);
                    }
                }
            }
            return pictures;
        }

        private IList<string> GetWirelessPictures(string wirelessDesc)
        {
            List<string> pictures = new List<string>();
            if (!string.IsNullOrEmpty(wirelessDesc))
            {
                // The mobile description lists pictures as <img>address</img>. The match is
                // case-insensitive and may span lines.
                foreach (Match m in Regex.Matches(wirelessDesc, @"(?is)<img>(?<url>.*?)</img>"))
                {
                    if (!pictures.Contains(m.Groups["url"].Value))
                    {
                        pictures.Add(m.Groups["url"].Value);
                    }
                }
            }
            return pictures;
        }

        /// <summary>
        /// 详情中换图片地址(原地址→新地址)，删除状态为-1的图片
        /// </summary>
        private string ChangeContentPictures(string content, Dictionary<string, string> dicSourceAndTarget, Dictionary<string, string> dicPicAndState, bool isWireless)
        {
            if (string.IsNullOrEmpty(content))
            {
                return content;
            }
            if (dicSourceAndTarget != null)
            {
                foreach (KeyValuePair<string, string> sourceAndTarget in dicSourceAndTarget)
                {
                    // Each replacement is a plain, case-sensitive string replace of every
                    // occurrence, applied in enumeration order. A target that equals a later
                    // source is therefore replaced again.
                    content = content.Replace(sourceAndTarget.Key, sourceAndTarget.Value);
                }
            }
            if (dicPicAndState != null)
            {
                foreach (KeyValuePair<string, string> picAndState in dicPicAndState.Where(p => p.Value == DeletedState))
                {
                    // On desktop, any img tag whose text contains the escaped address anywhere is
                    // removed. On mobile, only an exact <img>address</img> element is removed.
                    // Removal runs after replacement, so it looks for the address as it stands
                    // after replacement.
                    string pattern = isWireless ? "<img>" + Regex.Escape(picAndState.Key) + "</img>" : @"<img\b[^<>]*?" + Regex.Escape(picAndState.Key) + @"[^<>]*>";
                    content = Regex.Replace(content, pattern, string.Empty, RegexOptions.IgnoreCase);
                }
            }
            return content;
        }
    }
}
