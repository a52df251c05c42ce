/*
 * Checks one stored item against marketplace listing rules and records each failure as a message
 * tagged with a ValidatorPaipaiEnum field. CheckItemPaipai first fills four code-to-label lookup
 * dictionaries held in instance fields. It then loads the item through IItemValidCheckDao and runs
 * the description, main-picture, basic-info, stock and category-property validators in that order
 * against one shared ValidatorMessage. Validators only append messages, so a failure in one does
 * not stop the next, though several return early inside themselves. CheckItem wraps the same run
 * as text for IItemCheckService callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Renrafen.Tool.ComModule.DbEntity;
using System.Text.RegularExpressions;
using System.IO;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.IDao;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.Tool.ComModule.ItemCheck.Common;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.ItemCheck.Service
{
    /// <summary>
    /// Implements both the typed check interface, served by CheckItemPaipai, and the generic
    /// item-check interface, served by CheckItem.
    /// </summary>
    public class CheckPaipaiService : CommonBaseService, ICheckPaipaiService, IItemCheckService
    {
        /// <summary>
        /// Supplies every item-side record read here: the item, its content, pictures, custom
        /// properties and values, stock rows, category and property rows.
        /// </summary>
        IItemValidCheckDao _itemValidCheckDao = null;

        /// <summary>
        /// The DAO is kept for the lookups below and also handed to the base class's RegisterDao.
        /// </summary>
        public CheckPaipaiService(IItemValidCheckDao itemValidCheckDao)
        {
            _itemValidCheckDao = itemValidCheckDao;
            RegisterDao(_itemValidCheckDao);
        }
        /// <summary>
        /// Not anchored, and each letter is matched by an upper/lower class, so it finds a .gif,
        /// .jpg, .jpeg or .png extension in either case anywhere in the combined picture path; the
        /// leading \\* allows zero or more backslashes before the dot.
        /// </summary>
        Regex regex = new Regex(@"\\*\.([Gg][Ii][Ff]|[Jj][Pp][Gg]|[Jj][Pp][Ee][Gg]|[Pp][Nn][Gg])");
        /// <summary>
        /// 检查拍拍是否通过
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public ValidatorMessage<ValidatorPaipaiEnum> CheckItemPaipai(int itemId)
        {
            // A single collector is shared by every validator; an item id with no stored item
            // returns it with no messages.
            ValidatorMessage<ValidatorPaipaiEnum> validatorPaipaiMsg = new ValidatorMessage<ValidatorPaipaiEnum>();

            SysEnumNameAndValue sysEnumNameAndValue = new SysEnumNameAndValue();
            //系统枚举要取2
            dic = sysEnumNameAndValue.GetDicValueAndNameOfSysEnum(2, "yflx");
            dicOnsell = sysEnumNameAndValue.GetDicValueAndNameOfSysEnum(2, "sjsj");
            dicSyyfmb = sysEnumNameAndValue.GetDicValueAndNameOfSysEnum(2, "syyfmb");
            dicSellType = sysEnumNameAndValue.GetDicValueAndNameOfSysEnum(2, "cslx");


            // When this returns null no validator runs, and the caller gets the empty collector.
            Sp_item spItem = _itemValidCheckDao.GetItem(itemId);
            if (spItem != null)
            {
                // The call order only sets the order of messages, because each validator appends
                // to the shared collector and none stops the others.
                ValidatorContent(spItem, validatorPaipaiMsg);

                ValidatorMainPicture(spItem, validatorPaipaiMsg);

                ValidatorBaseInfo(spItem, validatorPaipaiMsg);

                ValidatorStock(spItem, validatorPaipaiMsg);

                ValidatorBaseProperty(spItem, validatorPaipaiMsg);

            }
            return validatorPaipaiMsg;
        }
        /// <summary>
        /// 商品描述检查
        /// </summary>
        /// <param name="spItem"></param>
        public void ValidatorContent(Sp_item spItem, ValidatorMessage<ValidatorPaipaiEnum> validatorPaipaiMsg)
        {
            //检查商品详细描述 拍拍规定 可以为空 但是不能完全为空白
            Sp_itemContent spItemContent = _itemValidCheckDao.GetItemContent(spItem.Id);
            // Null, empty and whitespace-only content all fail here; the Trim test runs only when
            // Content is non-null.
            if (string.IsNullOrEmpty(spItemContent.Content) || string.IsNullOrEmpty(spItemContent.Content.Trim()))
            {
                validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.详细描述, "商品描述不能为空");
            }
            else
            {
                // If the converted text is blank, the description still passes when the raw HTML
                // holds at least one img tag, so an image-only description is accepted. In that
                // case the byte limit below is not applied.
                string conText = Validator.ConvertToText(spItemContent.Content);
                if (string.IsNullOrEmpty(conText.Trim()))
                {
                    // Case-insensitive search for any img tag, including one that spans lines
                    // through (.|\s)*; a single match is enough to pass.
                    MatchCollection matchCollection = Regex.Matches(spItemContent.Content, @"(\<img[^\>]+\>)|(\<IMG[^\>]+\>)|(<img(.|\s)*>)", RegexOptions.IgnoreCase);
                    if (matchCollection.Count <= 0)
                    {
                        validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.详细描述, "商品描述不能为空");
                    }
                }
                else
                {
                    // The byte count covers the trimmed raw content, markup included, in
                    // Encoding.Default, so the result depends on the runtime's default encoding.
                    if (Encoding.Default.GetByteCount(spItemContent.Content.Trim()) > 50000)
                    {
                        validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.详细描述, "商品描述最多50000个字节。请删除多余的描述内容，使描述长度不要超过50000字节");
                    }
                }
            }
        }
        /// <summary>
        ///  检查主图 
        /// </summary>
        /// <param name="itemId"></param>
        public void ValidatorMainPicture(Sp_item spItem, ValidatorMessage<ValidatorPaipaiEnum> validatorPaipaiMsg)
        {
            // Keyed by Picindex: when two pictures share an index, the first one listed is kept
            // and later ones are never checked.
            Dictionary<int, string> dicItemPicPath = new Dictionary<int, string>();
            IList<Sp_pictures> itemPictures = _itemValidCheckDao.GetItemPictures(spItem.Id);
            for (int i = 0; i < itemPictures.Count; i++)
            {
                int picIndex = itemPictures[i].Picindex;
                if (!dicItemPicPath.ContainsKey(picIndex))
                {
                    // Path.Combine returns Localpath unchanged when it is already rooted;
                    // otherwise the path is resolved under the application directory.
                    dicItemPicPath.Add(picIndex, System.IO.Path.Combine(AppConfig.CurrentDomainDirectory, itemPictures[i].Localpath));
                }
            }
            // An item with no picture rows fails here with a single message.
            if (dicItemPicPath == null || dicItemPicPath.Count <= 0)
            {
                validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.主图, "图片不能为空");
            }
            else
            {
                int picIndex = 0;
                string picLocalPath = string.Empty;
                // Each builder collects one-based picture numbers, each with a leading comma that
                // Trim(',') strips when the message is built. Example: failures at indexes 1 and 4
                // build ",2,5", which becomes "2,5".
                StringBuilder fileNotExistPicIndex = new StringBuilder();
                StringBuilder picInvalidIndex = new StringBuilder();
                StringBuilder picSizeInvalid = new StringBuilder();
                string invalideMsg = string.Empty;

                foreach (var itemPic in dicItemPicPath)
                {
                    picIndex = itemPic.Key;
                    picLocalPath = itemPic.Value;
                    //检查图片格式
                    if (!regex.IsMatch(picLocalPath))
                    {
                        // The format is tested even when the file does not exist; Picindex 0 is
                        // reported as picture 1.
                        picInvalidIndex.Append("," + (picIndex + 1).ToString());
                    }
                    //物理文件是否存在
                    if (!System.IO.File.Exists(picLocalPath))
                    {
                        // Only files that exist go on to the size check, so a missing file never
                        // appears in the size list.
                        fileNotExistPicIndex.Append("," + (picIndex + 1).ToString());
                    }
                    else
                    {
                        //图片大小
                        if (!(this.ImgSizeValidate(picLocalPath)))
                        {
                            // ImgSizeValidate passes oversized files to ImageCompress.ChangeImage,
                            // so this check can act on the file itself before it decides pass or
                            // fail.
                            picSizeInvalid.Append("," + (picIndex + 1).ToString());
                        }
                    }
                }
                // Only one category is reported, in this priority: format, then missing file, then
                // size. Example: two .jpg pictures at indexes 0 and 2, where index 2 has no file,
                // give only "picture 3 does not exist", and a size problem on index 0 goes
                // unreported.
                if (picInvalidIndex.Length > 0)
                {
                    invalideMsg = "第" + picInvalidIndex.ToString().Trim(',') + "张图片格式不是jpg、jpeg、png或者gif格式";
                    validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.主图, invalideMsg);

                }
                else if (fileNotExistPicIndex.Length > 0)
                {
                    invalideMsg = "第" + fileNotExistPicIndex.ToString().Trim(',') + "张图片不存在";
                    validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.主图, invalideMsg);
                }
                else if (picSizeInvalid.Length > 0)
                {
                    invalideMsg = "第" + picSizeInvalid.ToString().Trim(',') + "张图片大小超过990K";
                    validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.主图, invalideMsg);
                }
            }
        }
        /// <summary>
        /// 检查基本信息
        /// </summary>
        /// <param name="itemId"></param>
        public void ValidatorBaseInfo(Sp_item spItem, ValidatorMessage<ValidatorPaipaiEnum> validatorPaipaiMsg)
        {
            // Each basic field is checked on its own. The price-rise and scheduled-listing checks
            // run only when the labels loaded into dicSellType and dicOnsell say so.
            CheckSpName(spItem.Name, validatorPaipaiMsg);

            CheckSpNeworOld(spItem.Neworold, validatorPaipaiMsg);

            CheckSpProvice(spItem.Province, validatorPaipaiMsg);

            CheckSpCity(spItem.City, validatorPaipaiMsg);
            //出售方式 必须选择
            CheckSpSellType(spItem.Selltype, validatorPaipaiMsg);
            // A sell-type code missing from dicSellType skips the price-rise check; only a label
            // containing the auction phrase triggers it.
            if (dicSellType.ContainsKey(spItem.Selltype))
            {
                if (dicSellType[spItem.Selltype].Contains("拍卖"))
                {
                    //加价幅度
                    CheckSpPriceRise(spItem.Pricerise.ToString(), validatorPaipaiMsg);
                }
            }
            //限购件数            
            CheckSpLimitNums(spItem.Limitnums, validatorPaipaiMsg);
            //有效期必须选择
            CheckSpValidDate(spItem.Validdate, validatorPaipaiMsg);

            //传送方式 必须选择 不同的传送方式所需的数据要求不一样
            CheckSpshipWay(spItem.Shipway, validatorPaipaiMsg);

            // The three shipping prices are passed as their ToString text so the shipping check
            // can run its text-based numeric tests on them.
            CheckSpShipWayAndCost(spItem.Shopid, spItem.Shipway, spItem.Useshiptpl, spItem.Shiptplid,
                spItem.Shipslow.ToString(), spItem.Shipfast.ToString(), spItem.Shipems.ToString(), validatorPaipaiMsg);

            //ONSELL  与 定时上架时间
            CheckSpOnSell(spItem.Onsell, validatorPaipaiMsg);
            // Same pattern as the sell type: the listing time is checked only when the Onsell
            // code's label contains the timed phrase. DataConvert.ToInt turns the stored hour and
            // minute into ints for the date build.
            if (dicOnsell.ContainsKey(spItem.Onsell))
            {
                if (dicOnsell[spItem.Onsell].Contains("定时"))
                {
                    //定时上架
                    CheckSpOnSellTime(spItem.Onselldate, DataConvert.ToInt(spItem.Onsellhour),
                        DataConvert.ToInt(spItem.Onsellmin), validatorPaipaiMsg);
                }
            }
            // The merchant code is optional and only its length is limited.
            CheckSpCode(spItem.Code, validatorPaipaiMsg);
        }

        /// <summary>
        /// 检查库存记录
        /// </summary>
        /// <param name="spItem"></param>
        private void ValidatorStock(Sp_item spItem, ValidatorMessage<ValidatorPaipaiEnum> validatorPaipaiMsg)
        {
            //库存记录     
            IList<Sp_sellProperty> spsellPropertys = _itemValidCheckDao.GetItemSellProperties(spItem.Id);

            // Upper bound on stock rows. Going over it reports one message and skips every other
            // stock check.
            int spSerllMaxCount = 150;
            // When the item has no stock rows, the else branch range-checks the item's own Price
            // and Nums instead.
            if (spsellPropertys != null && spsellPropertys.Count > 0)
            {

                if (spsellPropertys.Count > spSerllMaxCount)
                {
                    validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.销售属性, "库存记录不能超过" + spSerllMaxCount + "条，请适当调整属性");
                    return;
                }
                bool isEmptySellPro = false;
                // sellProperty gathers over-long names and values. sellPropertyValues starts as
                // the list of property names and ends holding the names that have no value.
                // sellPropertyValues_vld holds each distinct name and value for the duplicate and
                // character checks.
                List<string> sellProperty = new List<string>();
                bool existSameProperty = false;
                List<string> sellPropertyValues = new List<string>();
                List<string> sellPropertyValues_vld = new List<string>();
                string proName = string.Empty;

                //验证自定义属性是否存在 并主备检查
                IList<Sp_customProperty> spCustomProperties = _itemValidCheckDao.GetItemCustomProperties(spItem.Id);
                foreach (Sp_customProperty spCustomProperty in spCustomProperties)
                {
                    // Names are trimmed before every test, so surrounding spaces neither add to
                    // the length nor make two names distinct.
                    proName = spCustomProperty.Custompropertyname.Trim();
                    //属性名
                    sellPropertyValues.Add(proName);
                    if (string.IsNullOrEmpty(proName))
                    {
                        isEmptySellPro = true;
                    }
                    else
                    {
                        // More than 40 bytes in the default encoding is too long. This matches the
                        // message's "20 Chinese characters" only where such a character takes two
                        // bytes.
                        if (Encoding.Default.GetBytes(proName).Length > 40)
                        {
                            if (!sellProperty.Contains(proName))
                            {
                                sellProperty.Add(proName);
                            }
                        }
                    }
                    // Names and values share one seen-list, so a repeated name counts as a
                    // duplicate, and so does a value equal to any name. Empty entries are recorded
                    // too, so two empty names also count as duplicates.
                    if (sellPropertyValues_vld.Contains(proName))
                    {
                        existSameProperty = true;
                    }
                    else
                    {
                        sellPropertyValues_vld.Add(proName);
                    }
                }

                string proVal = string.Empty;
                IList<Sp_customPropertyValue> spCustomPropertyValues = _itemValidCheckDao.GetItemCustomPropertyValues(spItem.Id);
                foreach (Sp_customPropertyValue spCustomPropertyValue in spCustomPropertyValues)
                {
                    proName = spCustomPropertyValue.Custompropertyname.Trim();
                    // List.Remove drops only the first matching entry, so after this loop the list
                    // holds the names that no value row referred to. Example: names 颜色 and 尺码 with
                    // values only under 颜色 leave 尺码, which is then reported as needing a value.
                    sellPropertyValues.Remove(proName);
                    proVal = spCustomPropertyValue.Custompropertyvalue.Trim();
                    if (string.IsNullOrEmpty(proVal))
                    {
                        isEmptySellPro = true;
                    }
                    else
                    {
                        if (Encoding.Default.GetBytes(proVal).Length > 40)
                        {
                            if (!sellProperty.Contains(proVal))
                            {
                                sellProperty.Add(proVal);
                            }
                        }
                    }
                    // Values are checked against the same list as names, which is how a value
                    // identical to a property name becomes a duplicate.
                    if (sellPropertyValues_vld.Contains(proVal))
                    {
                        existSameProperty = true;
                    }
                    else
                    {
                        sellPropertyValues_vld.Add(proVal);
                    }
                }

                //自定义值检查
                if (isEmptySellPro)
                {
                    validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.销售属性, "库存配置中属性不能为空");
                }
                string connectValues = string.Empty;
                if (sellPropertyValues.Count > 0)
                {
                    connectValues = this.ConnectValuesWithComma(sellPropertyValues);
                    validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.销售属性, "库存配置中属性：" + connectValues + "至少要有一个属性值");
                }

                // Whole-string pattern allowing CJK ideographs, word characters, space, full-width
                // parentheses and the listed punctuation. An empty string matches, so empty
                // entries are covered only by the emptiness message.
                string regexInValidate = "^[\\u4e00-\\u9fa5\\w\\*\\(\\) （）\\.\\/\\\\\\-%\\@\\+\\，\\×]*$";
                List<string> invalideProperty = new List<string>();
                // Each distinct name or value is tested once, because the list holds no repeats.
                foreach (string item in sellPropertyValues_vld)
                {
                    if (!Regex.IsMatch(item, regexInValidate))
                    {
                        invalideProperty.Add(item);
                    }
                }
                if (invalideProperty.Count > 0)
                {
                    connectValues = this.ConnectValuesWithComma(invalideProperty);
                    validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.销售属性, "库存配置中存在不合法的属性名或者属性值：" + connectValues + ",名称只能由中文、字母、数字、（、）、*、\\\\、\\/、+、-、%、@、.以及空格组成");
                }

                if (sellProperty.Count > 0)
                {
                    connectValues = this.ConnectValuesWithComma(sellProperty);
                    validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.销售属性, "库存配置中的属性：" + connectValues + "超过了20个汉字（40个字符）");
                }
                if (existSameProperty)
                {
                    validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.销售属性, "库存配置中的属性值不能重复，也不能与属性相同");
                }
                decimal spNums = 0;
                string[] propertyNames = null;
                // Row checks stop at the first bad row with a single message. Quantities are
                // summed only for rows reached before that point.
                foreach (Sp_sellProperty spSellProperty in spsellPropertys)
                {
                    if (string.IsNullOrEmpty(spSellProperty.Sellproinfos))
                    {
                        validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.销售属性, "库存配置设置错误");
                        return;
                    }
                    // Sellproinfos is split on '|', one segment per stock property. For example
                    // "a|b|c" gives three segments and passes, while six segments fail.
                    propertyNames = spSellProperty.Sellproinfos.Split(new char[] { '|' });
                    if (propertyNames != null && propertyNames.Length > 5)
                    {
                        validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.销售属性, "库存配置中最多只支持5种库存属性，请重新选择，清空不必要的项目");
                        return;
                    }
                    spNums = spNums + spSellProperty.Nums;
                    //价格
                    if (spSellProperty.Price < 0.01M || spSellProperty.Price > 1000000M)
                    {
                        validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.拍卖起价, "输入价格错误，价格必须是0.01至1,000,000元");
                        return;
                    }
                }
                // The row total must be above zero and at most 1,000,000, and it must also equal
                // the item's Nums. The two tests are independent, so a mismatch is reported even
                // when the total is in range. Example: rows of 3 and 5 with item Nums 10 give a
                // total of 8 and the mismatch message.
                if (spNums <= 0 || spNums > 1000000M)
                {
                    validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.商品数量, "输入数量错误，数量必须是0至1000000之间");

                }
                if (spNums != spItem.Nums)
                {
                    validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.商品数量, "库存配置中数量之后与商品总数量不一致");
                }
            }
            else
            {
                // Without stock rows, the item's own price and quantity must meet the same ranges
                // the rows would.
                if (spItem.Price < 0.01M || spItem.Price > 1000000M)
                {
                    validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.拍卖起价, "输入价格错误，价格必须是0.01至1,000,000元");

                }
                if (spItem.Nums <= 0 || spItem.Nums > 1000000)
                {
                    validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.商品数量, "输入数量错误，数量必须是0至1000000之间");

                }
            }
        }
        /// <summary>
        /// Wraps each entry in Chinese quotation marks and joins them with commas; TrimEnd removes
        /// only the trailing separator. For entries 红 and 蓝 it returns “红”,“蓝”, and an empty list
        /// gives an empty string.
        /// </summary>
        private string ConnectValuesWithComma(List<string> listItem)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string item in listItem)
            {
                sb.Append("“" + item + "”,");
            }
            return sb.ToString().TrimEnd(',');
        }
        /// <summary>
        /// 检查基本属性 SysSortId
        /// </summary>
        /// <param name="spItem"></param>
        private void ValidatorBaseProperty(Sp_item spItem, ValidatorMessage<ValidatorPaipaiEnum> validatorPaipaiMsg)
        {
            // The item's stored category id is resolved through ProductData. An id with no
            // category stops the property checks after one message.
            Sp_sysSort spSysSort = _itemValidCheckDao.GetItemSysSort(spItem.Id);
            //根据类目Id取出类目
            Sys_sysSort sysSort = new Sys_sysSort();
            sysSort = ToolBox.Tool.ToolServer.ProductData.GetSortById(spSysSort.Syssortid);
            if (sysSort == null)
            {
                validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.请选择类目, "请选择有效的拍拍商品类目");
                return;
            }
            //基本属性     
            IList<Sys_sysProperty> sysProperties = ToolBox.Tool.ToolServer.ProductData.GetBasicPropertyBySortIdOnlyTopLevel(sysSort.Id);
            //销售属性
            IList<Sys_sysProperty> sys_sysProperties = ToolBox.Tool.ToolServer.ProductData.GetSellPropertyBySortId(spSysSort.Syssortid);
            //队列
            Queue<Sys_sysProperty> queueProperty = new Queue<Sys_sysProperty>();
            // Required sell properties are seeded only at top level (Parentid 0); required basic
            // properties come from a top-level-only query. Child properties join the queue later,
            // and only when a chosen drop-down value has children.
            if (sys_sysProperties != null && sys_sysProperties.Count > 0)
            {
                foreach (Sys_sysProperty item in sys_sysProperties)
                {
                    if (!item.Allownull && item.Parentid == 0)
                    {
                        queueProperty.Enqueue(item);
                    }
                }
            }
            if (sysProperties != null && sysProperties.Count > 0)
            {
                foreach (Sys_sysProperty item in sysProperties)
                {
                    if (!item.Allownull)
                    {
                        queueProperty.Enqueue(item);
                    }
                }
            }
            // Breadth-first walk: each dequeued property is matched against the item's stored rows
            // for that property id. Checking a row can queue further properties, so the loop runs
            // until no required property is left.
            while (queueProperty.Count > 0)
            {
                Sys_sysProperty sysProperty = queueProperty.Dequeue();
                IList<Sp_property> SpPropertyList = _itemValidCheckDao.GetItemProperties(spItem.Id, sysProperty.Id);
                if (SpPropertyList != null && SpPropertyList.Count > 0)
                {
                    // Valuetype 0 is checked as a drop-down, 1 as a multi-select and 2 as a text
                    // input. Once rows exist, any other Valuetype gets no check.
                    if (sysProperty.Valuetype == 0)
                    {
                        Sys_sysPropertyValue sys_sysPropertyValue = null;

                        // Only the first row is validated for a drop-down. The out value is the
                        // matched option, or null when the row's value is not among the options.
                        ValidatorSelectProperty(SpPropertyList[0], sysProperty, validatorPaipaiMsg, out sys_sysPropertyValue);
                        if (sys_sysPropertyValue != null)
                        {
                            if (sys_sysPropertyValue.Haschildproperty)
                            {
                                // Children are fetched for the chosen value, and the required ones
                                // go to the back of the queue, after everything already waiting.
                                IList<Sys_sysProperty> sys_sysPropertys = ToolBox.Tool.ToolServer.ProductData.GetChildProperty(sysProperty.Id, SpPropertyList[0].Value);
                                if (sys_sysPropertys != null && sys_sysPropertys.Count > 0)
                                {
                                    foreach (Sys_sysProperty item in sys_sysPropertys)
                                    {
                                        if (!item.Allownull)
                                        {
                                            queueProperty.Enqueue(item);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (sysProperty.Valuetype == 2)
                    {
                        this.ValidatorInputProperty(SpPropertyList[0], sysProperty, validatorPaipaiMsg);
                    }
                    if (sysProperty.Valuetype == 1)
                    {
                        this.ValidatorCheckboxProperty(SpPropertyList, sysProperty, validatorPaipaiMsg);
                    }
                }
                else
                {
                    // A required property with no rows at all is reported. Its field and wording
                    // depend on whether it is a sell property.
                    if (sysProperty.Issellpro)
                    {
                        validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.销售属性, "请填写销售属性" + sysProperty.Name);
                    }
                    else
                    {
                        validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.商品属性, "请填写属性" + sysProperty.Name);
                    }

                }
            }
        }
        /// <summary>
        /// A text-input property needs only a non-blank first value. A blank one is reported with
        /// the same sell/basic split as a missing property.
        /// </summary>
        public void ValidatorInputProperty(Sp_property spProperty, Sys_sysProperty sysProperty, ValidatorMessage<ValidatorPaipaiEnum> validatorPaipaiMsg)
        {
            //输入框属性值
            if (string.IsNullOrEmpty(spProperty.Value) || string.IsNullOrEmpty(spProperty.Value.Trim()))
            {

                if (sysProperty.Issellpro)
                {
                    validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.销售属性, "请填写销售属性" + sysProperty.Name);
                }
                else
                {
                    validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.商品属性, "请填写属性" + sysProperty.Name);
                }
            }
        }
        /// <summary>
        /// 验证多选属性
        /// </summary>
        /// <param name="spProperty"></param>
        /// <returns></returns>
        public void ValidatorCheckboxProperty(IList<Sp_property> spPropertyList, Sys_sysProperty sysProperty, ValidatorMessage<ValidatorPaipaiEnum> validatorPaipaiMsg)
        {
            // Option values are indexed by their text. Empty option values are skipped, and when
            // two options share a text the later one replaces the earlier.
            Dictionary<string, Sys_sysPropertyValue> dicSysPropertyValues = new Dictionary<string, Sys_sysPropertyValue>();
            IList<Sys_sysPropertyValue> sysPropertyValues = ToolBox.Tool.ToolServer.ProductData.GetPropertyValuesByPropertyId(sysProperty.Id);
            if (sysPropertyValues != null)
            {
                foreach (Sys_sysPropertyValue item in sysPropertyValues)
                {
                    if (!string.IsNullOrEmpty(item.Value))
                    {
                        if (dicSysPropertyValues.ContainsKey(item.Value))
                        {
                            dicSysPropertyValues.Remove(item.Value);
                        }
                        dicSysPropertyValues.Add(item.Value, item);
                    }
                }
            }
            //循环多选的属性值 依次检查是否是该属性下的合法属性值
            foreach (Sp_property spProperty in spPropertyList)
            {
                // Each selected value that is not an option adds its own message, so two bad
                // selections produce the same message twice.
                if (!dicSysPropertyValues.ContainsKey(spProperty.Value))
                {
                    validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.商品属性, "请填写属性" + sysProperty.Name);
                }
            }
        }
        /// <summary>
        /// 验证下拉属性
        /// </summary>
        /// <param name="spProperty"></param>
        /// <param name="sysProperty"></param>
        /// <returns></returns>
        public void ValidatorSelectProperty(Sp_property spProperty, Sys_sysProperty sysProperty, ValidatorMessage<ValidatorPaipaiEnum> validatorPaipaiMsg, out Sys_sysPropertyValue sys_sysPropertyValue)
        {
            // Cleared first so the caller sees null whenever no option matches.
            sys_sysPropertyValue = null;
            //下拉属性值 必须存在对应的记录 否则返回数据格式不合法
            IList<Sys_sysPropertyValue> sysPropertyValues = ToolBox.Tool.ToolServer.ProductData.GetPropertyValuesByPropertyId(sysProperty.Id);
            if (sysPropertyValues != null)
            {
                foreach (Sys_sysPropertyValue item in sysPropertyValues)
                {
                    // Matching is an exact, case-sensitive string comparison, and the first equal
                    // option wins.
                    if (!string.IsNullOrEmpty(item.Value) && item.Value.Equals(spProperty.Value))
                    {
                        sys_sysPropertyValue = item;
                        return;
                    }
                }
            }
            // Reached only when no option matched, including when the option list is null.
            validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.商品属性, "请填写属性" + sysProperty.Name);

        }
        /// <summary>
        /// 检查商品标题
        /// </summary>
        /// <param name="itemId"></param>
        private void CheckSpName(string prdName, ValidatorMessage<ValidatorPaipaiEnum> validatorPaipaiMsg)
        {
            //商品名称最小3
            if (string.IsNullOrEmpty(prdName) || Encoding.Default.GetByteCount(prdName.Trim()) < 3)
            {
                // The trimmed name must be 3 to 60 bytes in the default encoding. For example, a
                // two-letter ASCII name is 2 bytes and fails, and a 61-byte name fails the upper
                // check.
                validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.商品标题, "商品名称不能小于3个字节，一个汉字为两个字节");
            }
            else
            {
                //最大60
                if (Encoding.Default.GetByteCount(prdName.Trim()) > 60)
                {
                    validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.商品标题, "商品名称不能大于60个字节，一个汉字为两个字节");
                }
            }
        }
        /// <summary>
        /// 检查新旧程度
        /// </summary>
        /// <param name="prdNeworOld"></param>
        /// <param name="validatorPaipaiMsg"></param>
        private void CheckSpNeworOld(string prdNeworOld, ValidatorMessage<ValidatorPaipaiEnum> validatorPaipaiMsg)
        {
            // Only presence is checked; any non-empty code passes.
            if (string.IsNullOrEmpty(prdNeworOld))
            {
                validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.新旧程度, "请选择新旧程度");
            }
        }
        /// <summary>
        /// 检查所属省份(必选
        /// </summary>
        /// <param name="spProvice"></param>
        private void CheckSpProvice(string spProvice, ValidatorMessage<ValidatorPaipaiEnum> validatorPaipaiMsg)
        {
            if (string.IsNullOrEmpty(spProvice))
            {
                validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.所在省份, "请选择所在省份");
            }
        }
        /// <summary>
        /// 检查所属城市(必选
        /// </summary>
        /// <param name="spCity"></param>
        private void CheckSpCity(string spCity, ValidatorMessage<ValidatorPaipaiEnum> validatorPaipaiMsg)
        {
            if (string.IsNullOrEmpty(spCity))
            {
                validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.所在城市, "请选择所在城市");
            }
        }
        /// <summary>
        /// 图片大小验证
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private bool ImgSizeValidate(string path)
        {
            // FileInfo.Length needs an existing file; ValidatorMainPicture calls this only after
            // File.Exists succeeds.
            FileInfo fi = new FileInfo(path);
            //大小不超过990KB
            long imgSize = 1024 * 990;

            // The limit is 990 × 1024 = 1,013,760 bytes. Files at or below it pass without any
            // call to the compressor.
            if (fi.Length > imgSize)
            {
                // Starts as a failure, so an exception during compression leaves the result false.
                bool status = false;
                try
                {
                    //压缩图片大小
                    status = ImageCompress.ChangeImage(path, imgSize, path);
                }
                catch (Exception ex)
                {
                    try
                    {
                        // Errors from logging are swallowed, so the size check returns a result
                        // even if logging fails.
                        Log.WriteLog(ex);
                    }
                    catch { }
                }
                // For an oversized file, the compressor's boolean result becomes the size verdict.
                return status;

            }
            else
                return true;
        }
        /// <summary>
        /// 检查出售方式(必选)
        /// </summary>
        /// <param name="spSellType"></param>
        private void CheckSpSellType(string spSellType, ValidatorMessage<ValidatorPaipaiEnum> validatorPaipaiMsg)
        {
            if (string.IsNullOrEmpty(spSellType))
            {
                validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.出售方式, "请选择出售方式");
            }
        }
        /// <summary>
        /// 加价幅度//只有拍卖的时候才会出现（不能小于1）
        /// 拍拍规定加价辐度或者起拍价不能大于100万  不能小于0.01
        /// 另外还规定了拍拍的商品价格不能小于1块
        /// </summary>
        /// <param name="spPriceRise"></param>
        private void CheckSpPriceRise(string spPriceRise, ValidatorMessage<ValidatorPaipaiEnum> validatorPaipaiMsg)
        {
            string msg = string.Empty;
            // The price rise arrives as the text form of the stored value, so Validator.Num can
            // test it before the numeric comparison.
            bool isNum = Validator.Num(spPriceRise);
            if (!isNum)
            {
                msg = "商品数量中包含非数字字符";
            }

            if (Convert.ToDouble(spPriceRise) <= 0)
            {
                msg = "加价幅度必须为大于0的整数";
            }
            validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.加价幅度, msg);
        }
        /// <summary>
        /// 检查限购件数  
        /// 只有普通销售此项有效,不限制填.
        /// </summary>
        /// <param name="spLimitNums"></param>
        private void CheckSpLimitNums(int spLimitNums, ValidatorMessage<ValidatorPaipaiEnum> validatorPaipaiMsg)
        {
            // A count passes when DataDetect.IsInt accepts it and it is zero or more; zero is
            // therefore allowed.
            if (!(DataDetect.IsInt(spLimitNums) && spLimitNums >= 0))
            {
                validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.限购件数, "限购件数必须为整数");
            }
        }
        /// <summary>
        /// 检查有效期
        /// 必选
        /// </summary>
        /// <param name="spValidDate"></param>
        /// <returns></returns>
        private void CheckSpValidDate(string spValidDate, ValidatorMessage<ValidatorPaipaiEnum> validatorPaipaiMsg)
        {
            if (string.IsNullOrEmpty(spValidDate))
            {
                validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.有效期, "请选择有效期");
            }
        }
        /// <summary>
        /// 检查运送方式
        /// </summary>
        /// <param name="spshipWay"></param>
        private void CheckSpshipWay(string spshipWay, ValidatorMessage<ValidatorPaipaiEnum> validatorPaipaiMsg)
        {
            if (string.IsNullOrEmpty(spshipWay))
            {
                validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.运费类型, "请选择运费类型");
            }
        }

        /// <summary>
        /// Code-to-label lookups refilled on each CheckItemPaipai call: dic from yflx, dicOnsell
        /// from sjsj, dicSyyfmb from syyfmb and dicSellType from cslx. They stay null until that
        /// call, so ValidatorBaseInfo relies on CheckItemPaipai having run first on the same
        /// instance.
        /// </summary>
        private Dictionary<string, string> dic = null;
        private Dictionary<string, string> dicOnsell = null;
        private Dictionary<string, string> dicSyyfmb = null;
        private Dictionary<string, string> dicSellType = null;
        /// <summary>
        /// 检查运送方式  快递方式（EMS，特快专递等）的价格和模板 //快递方式配置的限制是最少一种 最多3种， EMS的价格必须是数字，最多保留两位小数 
        /// </summary>
        /// <param name="spshipWay"></param>
        private void CheckSpShipWayAndCost(int shopId, string shipWay, string useShipTpl,
            int shipTplId, string spShipSlow, string spShipFast, string spShipEMS, ValidatorMessage<ValidatorPaipaiEnum> validatorPaipaiMsg)
        {
            string slow = string.Empty;
            string fast = string.Empty;

            // Only a ship way whose label contains the buyer-pays phrase is checked further; any
            // other ship way, or one missing from dic, returns with no message.
            if (dic.ContainsKey(shipWay.Trim()))
            {
                if (dic[shipWay.Trim()].Contains("买家承担"))
                {
                    //不使用模板 买家承担不做验证
                    if (string.IsNullOrEmpty(useShipTpl))
                    {
                        // With no template choice stored, there is nothing more to verify.
                        return;
                    }
                    //使用模板
                    useShipTpl = useShipTpl.Trim();
                    // A choice whose label contains the shipping-template phrase checks the
                    // template id, and only when shopId is positive. A choice with any other
                    // label, or one missing from dicSyyfmb, falls back to checking the manual
                    // slow, fast and EMS prices.
                    if (dicSyyfmb.ContainsKey(useShipTpl))
                    {
                        if (dicSyyfmb[useShipTpl].Contains("运费模板"))
                        {
                            if (shopId > 0)
                            {
                                this.CheckSpShipTplId(shipTplId, shopId, validatorPaipaiMsg);
                            }

                        }
                        else//不使用运费模板
                        {
                            string shipSlow = spShipSlow.Trim();
                            string shipFast = spShipFast.Trim();
                            string shipEMS = spShipEMS.Trim();
                            this.CheckSpPaiPaiShipWay(shipSlow, shipFast, shipEMS, validatorPaipaiMsg);
                        }
                    }
                    else//不使用运费模板
                    {
                        string shipSlow = spShipSlow.Trim();
                        string shipFast = spShipFast.Trim();
                        string shipEMS = spShipEMS.Trim();
                        this.CheckSpPaiPaiShipWay(shipSlow, shipFast, shipEMS, validatorPaipaiMsg);
                    }
                }
            }

        }
        /// <summary>
        /// 检查运费模板
        /// </summary>
        /// <param name="spShipTplId"></param>
        /// <param name="validatorPaipaiMsg"></param>
        private void CheckSpShipTplId(int spShipTplId, int shopId, ValidatorMessage<ValidatorPaipaiEnum> validatorPaipaiMsg)
        {
            // Zero means no template was chosen. A non-zero id must resolve through ShopData, and
            // shopId plays no part in that lookup.
            if (spShipTplId == 0)
            {
                validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.运费模板, "请选择运费模板");
            }
            else
            {
                Sys_shopShip sys_shopShip = ToolBox.Tool.ToolServer.ShopData.GetShopShipById(spShipTplId);
                if (sys_shopShip == null)
                {
                    validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.运费模板, "请选择运费模板");
                    return;
                }
            }
        }
        /// <summary>
        /// 检查商品设置快递价格 平邮 快递 EMS   不使用运费模板
        /// </summary>
        /// <param name="spshipSlow"></param>
        private void CheckSpPaiPaiShipWay(string spshipSlow, string spshipFast, string spShipEMS, ValidatorMessage<ValidatorPaipaiEnum> validatorPaipaiMsg)
        {
            // At most one price is validated: EMS if it is non-empty and not "0", otherwise fast,
            // otherwise slow, and the lower-priority prices are never examined. Example: EMS "0",
            // fast "12" and slow "x" checks only fast.
            if (!string.IsNullOrEmpty(spShipEMS) || !string.IsNullOrEmpty(spshipFast) || !string.IsNullOrEmpty(spshipSlow))
            {
                if (!string.IsNullOrEmpty(spShipEMS) && spShipEMS != "0")
                {
                    // The chosen price goes through one chain, and only its first failure is
                    // reported: numeric per Validator.Num, half-width per IsDBC, range 0.01 to
                    // 100000 inclusive, then Validator.Float for decimals. Every message is filed
                    // under the 快递EMS field.
                    if (!Validator.Num(spShipEMS) || spShipEMS == "0")
                    {
                        validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.快递EMS, "EMS中包含非数字字符");
                    }
                    else if (!Validator.IsDBC(spShipEMS))
                    {
                        validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.快递EMS, "EMS价格必须为半角数字");
                    }
                    else if (Convert.ToDouble(spShipEMS.Trim()) < 0.01 || Convert.ToDouble(spShipEMS.Trim()) > 100000)
                    {
                        validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.快递EMS, "EMS价格范围0.01-100000元");
                    }
                    else if (!Validator.Float(spShipEMS))
                    {
                        validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.快递EMS, "EMS价格最多保留两位小数");
                    }
                }
                else if (!string.IsNullOrEmpty(spshipFast) && spshipFast != "0")
                {
                    if (!Validator.Num(spshipFast))
                    {
                        validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.快递EMS, "快递中包含非数字字符");
                    }
                    else if (!Validator.IsDBC(spshipFast))
                    {
                        validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.快递EMS, "快递价格必须为半角数字");
                    }
                    else if (Convert.ToDouble(spshipFast.Trim()) < 0.01 || Convert.ToDouble(spshipFast.Trim()) > 100000)
                    {
                        validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.快递EMS, "快递价格范围0.01-100000元");
                    }
                    else if (!Validator.Float(spshipFast))
                    {
                        validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.快递EMS, "快递价格最多保留两位小数");
                    }
                }
                else if (!string.IsNullOrEmpty(spshipSlow) && spshipSlow != "0")
                {
                    if (!Validator.Num(spshipSlow))
                    {
                        validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.快递EMS, "平邮中包含非数字字符");
                    }
                    else if (!Validator.IsDBC(spshipSlow))
                    {
                        validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.快递EMS, "平邮价格必须为半角数字");
                    }
                    else if (Convert.ToDouble(spshipSlow.Trim()) < 0.01 || Convert.ToDouble(spshipSlow.Trim()) > 100000)
                    {
                        validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.快递EMS, "平邮价格范围0.01-100000元");
                    }
                    else if (!Validator.Float(spshipSlow))
                    {
                        validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.快递EMS, "平邮价格最多保留两位小数");
                    }
                }
                else
                {
                    // Reached when at least one price is non-empty but each non-empty one is "0",
                    // which is treated the same as supplying none.
                    validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.快递EMS, "平邮，快递，EMS请选择至少填写一个,若不填写,则默认不支持该运送方式");
                }
            }
            else
            {
                validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.快递EMS, "平邮，快递，EMS请选择至少填写一个,若不填写,则默认不支持该运送方式");
            }
        }
        /// <summary>
        /// 上架
        /// </summary>
        /// <param name="spValidDate"></param>
        /// <returns></returns>
        private void CheckSpOnSell(string spOnSell, ValidatorMessage<ValidatorPaipaiEnum> validatorPaipaiMsg)
        {
            if (string.IsNullOrEmpty(spOnSell))
            {
                validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.上架时间, "上架时间不能为空");
            }
        }
        /// <summary>
        /// 定时上架  上架时间 小时
        /// </summary>
        private void CheckSpOnSellTime(DateTime spOnSellDate, int spOnSellHour, int spOnSellMin, ValidatorMessage<ValidatorPaipaiEnum> validatorPaipaiMsg)
        {
            // Only the date part of Onselldate is used, joined with the separate hour and minute.
            // The DateTime constructor throws if the hour is outside 0–23 or the minute outside
            // 0–59.
            DateTime curDate = new DateTime(spOnSellDate.Year, spOnSellDate.Month, spOnSellDate.Day, spOnSellHour, spOnSellMin, 0);
            string msg = string.Empty;
            // The window runs from ten minutes after now to twenty days after now, both ends
            // inclusive and both taken from the current local time. Example: at 09:00, a time of
            // 09:05 the same day is too early and 09:10 passes.
            DateTime maxOnSellDate = DateTime.Now.AddDays(20);
            DateTime minOnSellDate = DateTime.Now.AddMinutes(10);
            if (!(curDate >= minOnSellDate && curDate <= maxOnSellDate))
            {
                // The message shows the lower bound to the minute but the upper bound only as a
                // date.
                validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.定时上架, "定时上架时间必须大于" + minOnSellDate.ToString("yyyy-MM-dd HH:mm") + ",小于" + maxOnSellDate.ToString("yyyy-MM-dd"));
            }
        }
        /// <summary>
        /// 检查商家编码
        /// </summary>
        /// <param name="spValidDate"></param>
        /// <returns></returns>
        private void CheckSpCode(string spCode, ValidatorMessage<ValidatorPaipaiEnum> validatorPaipaiMsg)
        {
            // A null or empty code passes; otherwise the trimmed code may use at most 20 bytes in
            // the default encoding.
            if (!(string.IsNullOrEmpty(spCode) || (Encoding.Default.GetByteCount(spCode.Trim()) <= 20)))
            {
                validatorPaipaiMsg.AddMessage(ValidatorPaipaiEnum.商家编码, "商家编码最多可输入20个字节");
            }
        }
        /// <summary>
        /// Generic entry point for IItemCheckService: runs the full check and returns the
        /// collector's text from GetResultMessage.
        /// </summary>
        public string CheckItem(int itemId)
        {
            return CheckItemPaipai(itemId).GetResultMessage();
        }

    }
}
