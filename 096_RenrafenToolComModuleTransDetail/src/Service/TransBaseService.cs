/*
 * Shared base for the platform transfer services. It turns a source item's property rows into
 * property rows for a target category by choosing a target system property and a target value for
 * each, and it trims titles to the PaiPai byte limit. BaseTransProductProperty drives the
 * conversion: it calls ConvertProperty once per source system property and GetMatchSellProValue
 * once per row. IsSameUseSellPro is the last-resort name test for sale properties. Properties,
 * values and categories are looked up through ToolServer.ProductData, while item rows come from
 * the DAO held in the single field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.IDao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.TransDetail.Service
{
    /// <summary>
    /// 转件服务基类：各平台转件服务共用的属性转换、销售属性匹配和标题处理
    /// </summary>
    internal class TransBaseService : CommonBaseService
    {
        #region 枚举

        /// <summary>
        /// 店铺平台（值为平台的SysId，ToString()即按平台取检测服务的名字）
        /// </summary>
        public static class ShopTypes
        {
            /// <summary>
            /// 淘宝
            /// </summary>
            public const int Taobao = 1;

            /// <summary>
            /// 拍拍
            /// </summary>
            public const int PaiPai = 2;
        }

        /// <summary>
        /// 转入的目标平台（值为平台的SysId）
        /// </summary>
        public static class TransTargetTypeEnum
        {
            /// <summary>
            /// 淘宝
            /// </summary>
            public const int TAOBAO = 1;
        }

        /// <summary>
        /// 转件程序的公共设置
        /// </summary>
        public static class ToolProgram
        {
            /// <summary>
            /// 拍拍转拍拍时检测商品所用检测服务的名字（拍拍平台的SysId）
            /// </summary>
            public const int CommonItemCheckServiceKey = 2;
        }

        /// <summary>
        /// 是否销售属性（Sp_property.Issellpro）
        /// </summary>
        public enum IsSellProEnum
        {
            /// <summary>
            /// 普通属性
            /// </summary>
            NotSellpro = 0,

            /// <summary>
            /// 销售属性
            /// </summary>
            Issellpro = 1,
        }

        /// <summary>
        /// 拍拍子属性的类型（Sys_sysProperty.Valuetype）
        /// </summary>
        public enum PaiPaiProValueType
        {
            /// <summary>
            /// 挂在属性值下的多选子属性
            /// </summary>
            Property = 2,

            /// <summary>
            /// 挂在属性值下的单选子属性
            /// </summary>
            PropertyValue = 3,
        }

        /// <summary>
        /// 商品状态（Sp_item.State）
        /// </summary>
        public enum ItemState
        {
            /// <summary>
            /// 转换得到、未上传
            /// </summary>
            NotUpload = 2,
        }

        /// <summary>
        /// 同步状态（Sp_item.Synchstate）
        /// </summary>
        public enum SynchStateEnum
        {
            /// <summary>
            /// 已修改、未同步到网店
            /// </summary>
            Edit = 1,
        }

        #endregion

        /// <summary>
        /// 转件Dao
        /// </summary>
        private ICommonTransDetailDao _commonTransDetailDao;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="transDetailDao">转件Dao</param>
        public TransBaseService(ICommonTransDetailDao transDetailDao)
        {
            _commonTransDetailDao = transDetailDao;
            RegisterDao(_commonTransDetailDao);
        }

        /// <summary>
        /// 取商品的属性（每条带上它的系统属性）
        /// </summary>
        /// <param name="itemId">商品ID</param>
        /// <returns></returns>
        protected IList<Sp_property> GetItemSpPropertyList(int itemId)
        {
            // A plain pass-through to the DAO that adds no filtering of its own.
            return _commonTransDetailDao.GetItemProperties(itemId);
        }

        /// <summary>
        /// 把源商品的属性转换成目标类目的属性
        /// </summary>
        /// <param name="sourcePropertyList">源商品属性</param>
        /// <param name="fromProductId">源商品ID</param>
        /// <param name="toSysId">目标系统ID</param>
        /// <param name="toShopId">目标店铺ID</param>
        /// <param name="toSortId">目标类目ID</param>
        /// <param name="itemName">商品名称（记日志用）</param>
        /// <param name="dicSourceProNameAndDesProName">源属性名 -> 目标属性名</param>
        /// <param name="dicDesProNameAndPic">属性值名（及属性值名+属性值）-> 属性图片</param>
        /// <param name="dicSourceProIdAndDesProName">源属性ID -> 目标属性名</param>
        /// <param name="dicDesProNameAndSysProperty">目标属性名 -> 目标系统属性</param>
        /// <returns>目标商品属性（未转换成功的属性不在其中）</returns>
        protected IList<Sp_property> BaseTransProductProperty(IList<Sp_property> sourcePropertyList, int fromProductId, int toSysId, int toShopId, int toSortId, string itemName,
            out Dictionary<string, string> dicSourceProNameAndDesProName, out Dictionary<string, string> dicDesProNameAndPic,
            out Dictionary<string, string> dicSourceProIdAndDesProName, out Dictionary<string, Sys_sysProperty> dicDesProNameAndSysProperty)
        {
            // The four out dictionaries are created before any early return, so callers always get
            // non-null maps, which may be empty when the source list is empty or when conversion
            // throws.
            dicSourceProNameAndDesProName = new Dictionary<string, string>();
            dicDesProNameAndPic = new Dictionary<string, string>();
            dicSourceProIdAndDesProName = new Dictionary<string, string>();
            dicDesProNameAndSysProperty = new Dictionary<string, Sys_sysProperty>();
            IList<Sp_property> targetPropertyList = new List<Sp_property>();
            if (sourcePropertyList == null || sourcePropertyList.Count <= 0)
            {
                return targetPropertyList;
            }

            // Any exception stops the loop and is only logged. The rows and dictionary entries
            // built up to that point are still returned, so a failure part-way yields a partial
            // conversion instead of an error.
            try
            {
                //同一属性的所有属性值名
                Dictionary<int, IList<string>> dicProIdAndValueNames = new Dictionary<int, IList<string>>();
                // The first pass groups every value name under its property id, so conversion can
                // judge a property by all its values at once. For example, rows (5, red) and (5,
                // blue) give 5 -> [red, blue]. Rows with an id below 1 or an empty name add
                // nothing here.
                foreach (Sp_property sourcePro in sourcePropertyList)
                {
                    if (sourcePro.Propertyid < 1 || string.IsNullOrEmpty(sourcePro.Name))
                    {
                        continue;
                    }
                    if (!dicProIdAndValueNames.ContainsKey(sourcePro.Propertyid))
                    {
                        dicProIdAndValueNames[sourcePro.Propertyid] = new List<string>();
                    }
                    dicProIdAndValueNames[sourcePro.Propertyid].Add(sourcePro.Name);
                }

                //源属性ID -> 目标系统属性
                Dictionary<int, Sys_sysProperty> dicSourceIdAndTarget = new Dictionary<int, Sys_sysProperty>();
                //已使用的目标属性ID
                Dictionary<int, Sys_sysProperty> dicUsedTarget = new Dictionary<int, Sys_sysProperty>();
                //源属性ID -> 已转换的目标商品属性（子属性按父属性缩小转换范围）
                Dictionary<int, Sp_property> dicSourceIdAndConverted = new Dictionary<int, Sp_property>();

                foreach (Sp_property sourcePro in sourcePropertyList)
                {
                    // Uses the system property already attached to the row and falls back to a
                    // lookup by id. Rows whose property cannot be resolved are skipped entirely.
                    Sys_sysProperty sourceSysPro = sourcePro.SysProperty ?? ToolServer.ProductData.GetPropertyById(sourcePro.Propertyid);
                    if (sourceSysPro == null)
                    {
                        continue;
                    }

                    Sys_sysProperty targetSysPro = null;
                    // The mapping is cached per source system property, including a null result. A
                    // property spread over several value rows is therefore converted once, and a
                    // failed property is not retried; for example, three color rows make a single
                    // ConvertProperty call.
                    if (!dicSourceIdAndTarget.TryGetValue(sourceSysPro.Id, out targetSysPro))
                    {
                        targetSysPro = ConvertProperty(sourcePro, sourceSysPro, toSortId, dicProIdAndValueNames, dicUsedTarget, dicSourceIdAndConverted);
                        dicSourceIdAndTarget[sourceSysPro.Id] = targetSysPro;
                        if (targetSysPro != null)
                        {
                            // Marking the target as used is what stops a later, different source
                            // property from being mapped onto the same multi-value target in
                            // ConvertProperty.
                            dicUsedTarget[targetSysPro.Id] = targetSysPro;
                        }
                    }
                    if (targetSysPro == null)
                    {
                        continue;
                    }

                    //属性值
                    Sys_sysPropertyValue targetValue = null;
                    // Only sale properties try the target's own value list first. The color flag
                    // is set when the source property name contains '颜', the same character
                    // IsSameUseSellPro uses for its color check.
                    if (targetSysPro.Issellpro)
                    {
                        targetValue = GetMatchSellProValue(ToolServer.ProductData.GetPropertyValuesByPropertyId(targetSysPro.Id), sourcePro.Name, sourceSysPro.Name.IndexOf("颜") >= 0, toSysId);
                    }
                    // When no sale value matched, or the property is not a sale property, the
                    // product-data converter is asked and its first value is taken; its
                    // default-value out parameter is not used.
                    if (targetValue == null)
                    {
                        Sys_productDefaultValue defaultValue = null;
                        IList<Sys_sysPropertyValue> convertedValues = ToolServer.ProductData.ConvertPropertyValueToOtherProperty(sourcePro.Name, sourcePro.Value, targetSysPro.Id, out defaultValue);
                        if (convertedValues != null && convertedValues.Count > 0)
                        {
                            targetValue = convertedValues[0];
                        }
                    }

                    Sp_property targetPro = new Sp_property();
                    targetPro.Issellpro = targetSysPro.Issellpro ? (int)IsSellProEnum.Issellpro : (int)IsSellProEnum.NotSellpro;
                    targetPro.Modifytime = DateTime.Now;
                    // With no matching target value, the source name and value are carried over as
                    // text, so a row is still produced for every property that found a target.
                    targetPro.Name = targetValue != null ? targetValue.Name : sourcePro.Name;
                    targetPro.Value = targetValue != null ? targetValue.Value : sourcePro.Value;
                    targetPro.Aliasname = sourcePro.Aliasname;
                    targetPro.PicUrl = sourcePro.PicUrl;
                    targetPro.Propertyid = targetSysPro.Id;
                    targetPro.Propertykeys = targetSysPro.Keys;
                    targetPro.Shopid = toShopId;
                    targetPro.Sysid = toSysId;
                    targetPro.SysProperty = targetSysPro;
                    targetPropertyList.Add(targetPro);
                    // Stores the converted row for this source property so its child properties
                    // can narrow their conversion by this target id and value. A child benefits
                    // only if its parent's rows come earlier in the list.
                    dicSourceIdAndConverted[sourceSysPro.Id] = targetPro;

                    // Every row of one property writes the same entries into these maps, because
                    // the target came from the cache.
                    dicSourceProNameAndDesProName[sourceSysPro.Name] = targetSysPro.Name;
                    dicSourceProIdAndDesProName[DataConvert.ToString(sourceSysPro.Id)] = targetSysPro.Name;
                    dicDesProNameAndSysProperty[targetSysPro.Name] = targetSysPro;
                    // Pictures are indexed twice, once by the value name alone and once by name
                    // plus value, so a lookup can use either key. A later row with the same name
                    // overwrites an earlier entry.
                    if (!string.IsNullOrEmpty(sourcePro.PicUrl))
                    {
                        dicDesProNameAndPic[sourcePro.Name] = sourcePro.PicUrl;
                        dicDesProNameAndPic[sourcePro.Name + sourcePro.Value] = sourcePro.PicUrl;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("转换商品" + itemName + "(" + fromProductId + ")的属性时出错", ex);
            }

            return targetPropertyList;
        }

        /// <summary>
        /// 找出源属性在目标类目中对应的系统属性：先按属性转换，再按属性名转换，销售属性最后按名称相近匹配
        /// </summary>
        private Sys_sysProperty ConvertProperty(Sp_property sourcePro, Sys_sysProperty sourceSysPro, int toSortId, Dictionary<int, IList<string>> dicProIdAndValueNames,
            Dictionary<int, Sys_sysProperty> dicUsedTarget, Dictionary<int, Sp_property> dicSourceIdAndConverted)
        {
            // A property with no collected names, such as one whose rows all had empty names, is
            // converted with an empty name list.
            IList<string> valueNames = null;
            if (!dicProIdAndValueNames.TryGetValue(sourcePro.Propertyid, out valueNames))
            {
                valueNames = new List<string>();
            }

            IList<Sys_sysProperty> candidates = null;
            Sp_property convertedParent = null;
            // When the parent property has already been converted, the parent's target id and
            // value are passed so the converter can restrict the child's candidates to those under
            // that value. Otherwise a plain category conversion is used.
            if (sourceSysPro.Parentid > 0 && dicSourceIdAndConverted.TryGetValue(sourceSysPro.Parentid, out convertedParent))
            {
                candidates = ToolServer.ProductData.ConvertPropertyToOtherSort(sourceSysPro.Id, valueNames, toSortId, convertedParent.Propertyid, convertedParent.Value);
            }
            else
            {
                candidates = ToolServer.ProductData.ConvertPropertyToOtherSort(sourceSysPro.Id, valueNames, toSortId);
            }
            // If the id-based conversion found nothing, a name-based conversion is tried. Its
            // result replaces the first one only when that was null or empty.
            if (candidates == null || candidates.Count <= 0)
            {
                candidates = ToolServer.ProductData.ConvertPropertyToOtherSortByProName(sourceSysPro.Name, valueNames, toSortId);
            }

            if (candidates != null)
            {
                // The first acceptable candidate wins, so the order the converter returns sets the
                // priority.
                foreach (Sys_sysProperty candidate in candidates)
                {
                    //单选属性可以重复使用，其它属性只能被一个源属性使用
                    if (candidate.Valuetype == 1 || !dicUsedTarget.ContainsKey(candidate.Id))
                    {
                        return candidate;
                    }
                }
            }

            //销售属性按名称相近匹配目标类目的销售属性
            if (sourcePro.Issellpro == (int)IsSellProEnum.Issellpro)
            {
                IList<Sys_sysProperty> targetSellPropertyList = ToolServer.ProductData.GetSellPropertyBySortId(toSortId);
                if (targetSellPropertyList != null)
                {
                    foreach (Sys_sysProperty targetSellPro in targetSellPropertyList)
                    {
                        if (!dicUsedTarget.ContainsKey(targetSellPro.Id) && IsSameUseSellPro(sourceSysPro.Name, targetSellPro.Name))
                        {
                            return targetSellPro;
                        }
                    }
                }
            }
            // Null means the property has no place in the target category. The caller caches this
            // result and drops all rows of the property.
            return null;
        }

        /// <summary>
        /// 两个销售属性名是否是同一用途（如 颜色 与 颜色分类，尺码 与 尺寸）
        /// </summary>
        /// <param name="sourceName">源销售属性名</param>
        /// <param name="targetName">目标销售属性名</param>
        /// <returns></returns>
        protected bool IsSameUseSellPro(string sourceName, string targetName)
        {
            // Null or empty names never match.
            if (string.IsNullOrEmpty(sourceName) || string.IsNullOrEmpty(targetName))
            {
                return false;
            }
            sourceName = sourceName.Trim();
            targetName = targetName.Trim();
            // Trimmed names match when either contains the other, ignoring case; for example, Size
            // is contained in Shoe Size.
            if (sourceName.IndexOf(targetName, StringComparison.OrdinalIgnoreCase) >= 0
                || targetName.IndexOf(sourceName, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }
            //颜色类
            if (sourceName.IndexOf("颜") >= 0 && targetName.IndexOf("颜") >= 0)
            {
                return true;
            }
            //尺码类
            bool isSourceSize = sourceName.IndexOf("尺") >= 0 || sourceName.IndexOf("码") >= 0;
            bool isTargetSize = targetName.IndexOf("尺") >= 0 || targetName.IndexOf("码") >= 0;
            return isSourceSize && isTargetSize;
        }

        /// <summary>
        /// 在目标销售属性的属性值中找和源属性值名对应的值：先找同名的，颜色再找名称相互包含的（颜色不支持文本）
        /// </summary>
        /// <param name="targetValueList">目标销售属性的所有属性值</param>
        /// <param name="sourceValueName">源属性值名</param>
        /// <param name="isColor">是否颜色属性</param>
        /// <param name="toSysId">目标系统ID</param>
        /// <returns>找不到时为null</returns>
        protected Sys_sysPropertyValue GetMatchSellProValue(IList<Sys_sysPropertyValue> targetValueList, string sourceValueName, bool isColor, int toSysId)
        {
            // An empty list or an empty source name gives null, which sends the caller on to the
            // product-data converter.
            if (targetValueList == null || targetValueList.Count <= 0 || string.IsNullOrEmpty(sourceValueName))
            {
                return null;
            }
            string name = sourceValueName.Trim();
            // An exact match after trimming both sides and ignoring case is preferred over any
            // partial match, and the first such value in list order wins.
            foreach (Sys_sysPropertyValue value in targetValueList)
            {
                if (value.Name != null && value.Name.Trim().Equals(name, StringComparison.OrdinalIgnoreCase))
                {
                    return value;
                }
            }
            // Only colors fall back to containment in either direction. For example, a source
            // value 'dark red' would take a target value 'red' when no value equals 'dark red'
            // exactly. This containment test does not ignore case.
            if (isColor)
            {
                foreach (Sys_sysPropertyValue value in targetValueList)
                {
                    if (!string.IsNullOrEmpty(value.Name) && (name.IndexOf(value.Name.Trim()) >= 0 || value.Name.Trim().IndexOf(name) >= 0))
                    {
                        return value;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 拍拍商品标题：去掉两端空白，超过60个字节时先去掉空格，仍超过就截断
        /// </summary>
        /// <param name="name">源商品标题</param>
        /// <returns></returns>
        protected string FilterPaipaiName(string name)
        {
            // Null or empty titles become an empty string, never null.
            if (string.IsNullOrEmpty(name))
            {
                return string.Empty;
            }
            string title = name.Trim();
            // Length is measured in bytes of Encoding.Default rather than in characters, so a
            // character that encodes to several bytes counts several times toward the limit of 60.
            if (Encoding.Default.GetByteCount(title) <= 60)
            {
                return title;
            }
            // Spaces are removed only when the trimmed title is over the limit, and the result is
            // then cut character by character. For example, a 70-byte title with 12 bytes of
            // spaces becomes 58 bytes and keeps every remaining character. A title with no spaces
            // stops at the last character that keeps the total at or below 60.
            title = title.Replace(" ", string.Empty);
            StringBuilder sb = new StringBuilder();
            foreach (char c in title)
            {
                // Measuring the whole prefix plus the next character keeps a multi-byte character
                // from being split; the first character that would pass the limit ends the title.
                if (Encoding.Default.GetByteCount(sb.ToString() + c) > 60)
                {
                    break;
                }
                sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
