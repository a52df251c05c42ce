/*
 * Checks a stored product against the rules for publishing it to Taobao and collects the problems
 * it finds as typed messages rather than throwing. CheckItemTaobao loads the item through the DAO
 * and refreshes four lookup dictionaries. It then runs seven validators in a fixed order, and each
 * one appends entries to the same ValidatorMessage; CheckItem turns that result into a string. The
 * dictionaries are instance fields, so ValidatorBaseInfo and CheckSpShip rely on CheckItemTaobao
 * having filled them first. Item data comes from the DAO, while reference data for categories,
 * properties, shipping templates and configuration comes from static helpers such as ProductData,
 * ShopData and ConfigData.
 */
namespace Renrafen.Tool.ComModule.ItemCheck.Service
{
    using Renrafen.CommonUtil;
    using Renrafen.Tool.ComModule.DbEntity;
    using Renrafen.Tool.ComModule.Commom;
    using Renrafen.Tool.ComModule.ItemCheck.Common;
    using Renrafen.Tool.ComModule.ItemCheck.IDao;
    using Renrafen.Tool.ComModule.ItemCheck.IService;
    using Renrafen.ToolBox.DbEntity;
    using static Renrafen.ToolBox.Tool.ToolServer;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Linq;

    /// <summary>
    /// 校正商品发布到淘宝的各项参数
    /// </summary>
    public class CheckTaobaoService : CommonBaseService, ICheckTaobaoService, IItemCheckService, Renrafen.ToolBox.Common.ICommonServiceBase, Renrafen.ToolBox.Common.IServiceBase
    {
        /// <summary>
        /// Accepts a path when a dot followed by gif, jpg, png or zip, in any letter case, appears
        /// anywhere in it; the pattern is not anchored to the end of the string. It is only used by
        /// ValidatorMainPicture, on the full local path.
        /// </summary>
        private Regex regex = new Regex(@"\\*\.([Gg][Ii][Ff]|[Jj][Pp][Gg]|[Pp][Nn][Gg]|[Zz][Ii][Pp])");
        /// <summary>
        /// 运费类型
        /// </summary>
        private Dictionary<string, string> dictShipCoseType = null;
        /// <summary>
        /// 上架类型(是否定时上架)
        /// </summary>
        private Dictionary<string, string> dictOnsell = null;
        /// <summary>
        /// 运费模板类型
        /// </summary>
        private Dictionary<string, string> dictSyyfmb = null;
        /// <summary>
        /// 出售类型
        /// </summary>
        private Dictionary<string, string> dictSellType = null;

        /// <summary>
        /// Source of the item and of every child record the checks read: sell properties, sort,
        /// food safety record, content, pictures and properties. It is set once in the constructor.
        /// </summary>
        private IItemValidCheckDao _itemValidCheckDao = null;

        /// <summary>
        /// Keeps the DAO for the checks and also hands it to the base class's RegisterDao.
        /// </summary>
        public CheckTaobaoService(IItemValidCheckDao itemValidCheckDao)
        {
            this._itemValidCheckDao = itemValidCheckDao;
            this.RegisterDao(this._itemValidCheckDao);
        }

        /// <summary>
        /// 校正上架商品
        /// </summary>
        public ValidatorMessage<ValidatorTaobaoEnum> CheckItemTaobao(int itemId)
        {
            // A new container on each call, so messages from an earlier item never carry over to
            // the next one.
            ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg = new ValidatorMessage<ValidatorTaobaoEnum>();
            SysEnumNameAndValue eNameVal = new SysEnumNameAndValue();
            dictShipCoseType = eNameVal.GetDicValueAndNameOfSysEnum(1, "yflx");
            dictOnsell = eNameVal.GetDicValueAndNameOfSysEnum(1, "sjsj");
            dictSyyfmb = eNameVal.GetDicValueAndNameOfSysEnum(1, "syyfmb");
            dictSellType = eNameVal.GetDicValueAndNameOfSysEnum(1, "cslx");

            string prdCode = string.Empty;
            // When no item has this id, none of the checks run and the returned container holds no
            // messages.
            Sp_item spItem = this._itemValidCheckDao.GetItem(itemId);
            if (spItem != null)
            {
                // Validators run in this order, and each one only appends messages, so a failure
                // never stops the later checks. ValidatorMainPicture may compress picture files on
                // disk as a side effect.
                this.ValidatorBaseInfo(spItem, validatorTaoBaoMsg);
                this.CheckSpShip(spItem, validatorTaoBaoMsg);
                this.ValidatorFoodSecurity(spItem, validatorTaoBaoMsg);
                this.ValidatorContent(spItem, validatorTaoBaoMsg);
                this.ValidatorMainPicture(spItem, validatorTaoBaoMsg);
                this.ValidatorBaseProperty(spItem, validatorTaoBaoMsg);
                this.ValidatorStock(spItem, validatorTaoBaoMsg);
            }
            return validatorTaoBaoMsg;
        }

        /// <summary>
        /// 校验基础信息
        /// </summary>
        public void ValidatorBaseInfo(Sp_item spItem, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            #region 校正商品名称
            // Each sub-check adds at most one message, and only for its own field.
            CheckSpName(spItem.Name, validatorTaoBaoMsg);
            #endregion

            #region 校正新旧程度
            CheckSpNeworOld(spItem.Neworold, validatorTaoBaoMsg);
            #endregion

            #region 校正商品所在


            // Province and city are only checked for presence, each on its own, so both messages
            // can appear together.
            CheckSpProvice(spItem.Province, validatorTaoBaoMsg);

            CheckSpCity(spItem.City, validatorTaoBaoMsg);
            #endregion

            #region 校正宝贝类型
            // The auction increment is checked only when the sell type's display name contains 拍卖.
            // A sell type that is missing from the dictionary skips that check.
            CheckSpSellType(spItem.Selltype, validatorTaoBaoMsg);

            //拍卖类型，需要校正参数
            if (dictSellType.ContainsKey(spItem.Selltype) && dictSellType[spItem.Selltype].Contains("拍卖"))
            {
                CheckSpPriceRise(spItem.Pricerise, validatorTaoBaoMsg);
            }
            #endregion

            #region 校正拍卖数量
            // This only requires a positive total; ValidatorStock later adds the upper bound and
            // the match against the sell-property quantities.
            CheckSpItemNums(spItem.Nums, validatorTaoBaoMsg);
            #endregion

            #region 校正宝贝限购
            CheckSpLimitNums(spItem.Limitnums, validatorTaoBaoMsg);
            #endregion

            #region 校验上架时间
            CheckSpOnSell(spItem.Onsell, validatorTaoBaoMsg);

            // The scheduled time is checked only when the on-sale option's display name contains
            // 设定. Hour and minute are first converted with DataConvert.ToInt.
            if (dictOnsell.ContainsKey(spItem.Onsell) && dictOnsell[spItem.Onsell].Contains("设定"))
            {
                CheckSpOnSellTime(spItem.Onselldate, DataConvert.ToInt(spItem.Onsellhour), DataConvert.ToInt(spItem.Onsellmin), validatorTaoBaoMsg);
            }
            #endregion

            #region 校验商家编码
            CheckSpCode(spItem.Code, validatorTaoBaoMsg);
            #endregion
        }

        /// <summary>
        /// An empty Shipway is an error. Fees or a template are then checked only when the trimmed
        /// Shipway code names an option containing 买家承担; any other shipping type passes with no
        /// further check.
        /// </summary>
        private void CheckSpShip(Sp_item spItem, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            #region 运费设置校验
            if (string.IsNullOrEmpty(spItem.Shipway))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckShip, "请选择运费类型");
            }
            else if (dictShipCoseType.ContainsKey(spItem.Shipway.Trim()) && dictShipCoseType[spItem.Shipway.Trim()].Contains("买家承担"))
            {
                // Useshiptpl is a text flag. When it contains "false", each of the three fees must
                // be entered by hand; otherwise a shop template is required.
                if (spItem.Useshiptpl.Contains("false"))
                {
                    #region 平邮
                    // Each fee must lie between 0.01 and 999999 inclusive, so both 0 and 1000000
                    // fail. All three fees are tested, so up to three messages can share
                    // CheckPostShipFee.
                    if (spItem.Shipslow < .01m || spItem.Shipslow > 999999m)
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckPostShipFee, "输入平邮错误，平邮必须为0.01至999,999元");
                    }
                    #endregion

                    #region 快递
                    if (spItem.Shipfast < .01m || spItem.Shipfast > 999999m)
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckPostShipFee, "输入快递错误，快递必须为0.01至999,999元");
                    }
                    #endregion

                    #region ems
                    if (spItem.Shipems < .01m || spItem.Shipems > 999999m)
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckPostShipFee, "输入EMS错误，EMS必须为0.01至999,999元");
                    }
                    #endregion
                }
                else
                {
                    // The template is checked only for items with a Shopid above zero; without a
                    // shop, the template branch adds nothing.
                    if (spItem.Shopid > 0)
                    {
                        if (spItem.Shiptplid <= 0)
                        {
                            validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckShipTemplate, "请选择运费模板");
                        }
                        else
                        {
                            // A positive template id that ShopData cannot resolve gets the same
                            // message as choosing no template at all.
                            Sys_shopShip ship = ShopData.GetShopShipById(spItem.Shiptplid);
                            if (ship == null)
                            {
                                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckShipTemplate, "请选择运费模板");
                            }
                        }
                    }
                }

            }
            #endregion
        }

        /// <summary>
        /// If the item has sell-property rows, quantity and price are checked against those rows;
        /// otherwise they are checked against the item's own Price and Nums.
        /// </summary>
        private void ValidatorStock(Sp_item spItem, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            #region 库存设置

            IList<Sp_sellProperty> itemSellPropertyList = this._itemValidCheckDao.GetItemSellProperties(spItem.Id);
            // The minimum starts at decimal.MaxValue and the maximum at zero, so the first valid
            // row sets both.
            decimal minSellProPrice = decimal.MaxValue;
            decimal maxSellProPrice = decimal.Zero;
            if (itemSellPropertyList != null && itemSellPropertyList.Count > 0)
            {
                decimal itemSellProNum = 0;
                foreach (var sellPro in itemSellPropertyList)
                {
                    // A row with empty Sellproinfos, or with a price outside 0.01 to 100000000,
                    // ends the whole stock check at once. For that item the totals and the price
                    // range are then never checked.
                    if (string.IsNullOrEmpty(sellPro.Sellproinfos))
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckSellPropertyPriceNum, "库存配置设置错误");
                        return;
                    }
                    // Example: two rows with Nums 3 and 5 and prices 10 and 15 give a total of 8,
                    // a minimum of 10 and a maximum of 15. The item must then have Nums 8 and a
                    // Price from 10 to 15.
                    itemSellProNum += sellPro.Nums;
                    if (sellPro.Price < .01m || sellPro.Price > 100000000m)
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckPrice, "输入价格错误，价格必须是0至100000000元");
                        return;
                    }

                    //找出销售属性中价格最小值
                    if (sellPro.Price < minSellProPrice)
                    {
                        minSellProPrice = sellPro.Price;
                    }

                    //找出销售属性中价格最大值
                    if (sellPro.Price > maxSellProPrice)
                    {
                        maxSellProPrice = sellPro.Price;
                    }
                }

                // The summed quantity must be 1 to 999999 and must also equal the item's Nums;
                // both messages can appear together.
                if (itemSellProNum <= 0 || itemSellProNum > 999999)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckSingleNum, "输入数量错误，数量必须是0至999999之间。请修改一下销售属性数量(修改后会自动计算总数量)");
                }
                if (itemSellProNum != spItem.Nums)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckSingleNum, "销售属性数量之和与商品总数量不一致。请修改一下销售属性数量(修改后会自动计算总数量)");
                }

                // Both bounds are inclusive. They are shown with thousands separators and two or
                // three decimals, e.g. 1234.5 shows as 1,234.50, and negative values appear in
                // parentheses.
                if ((spItem.Price < minSellProPrice) || (spItem.Price > maxSellProPrice))
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckPrice, string.Format("商品价格必须在{0}于{1}之间", minSellProPrice.ToString("#,#.00#;(#,#.00#)"),
                                                                                                  maxSellProPrice.ToString("#,#.00#;(#,#.00#)")));
                }

                if (maxSellProPrice <= 0m)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckPrice, "销售属性价格必须有一项需要大于零");
                }

            }
            else
            {
                // Without sell properties, Price must be above 0 and at most 100000000, and Nums
                // must be 1 to 999999.
                if (spItem.Price <= 0m || spItem.Price > 100000000m)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckPrice, "输入价格错误，价格必须是0至100,000,000元");
                }

                if (spItem.Nums <= 0 || spItem.Nums > 999999)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckSingleNum, "输入数量错误，数量必须是0至999999之间");
                }
            }

            #endregion
        }

        /// <summary>
        /// Food safety data is required only when the item's sort path contains one of the
        /// comma-separated entries of the Taobao FoodSecuritySort setting. A missing sort record,
        /// an empty setting or no match ends the check without a message.
        /// </summary>
        private void ValidatorFoodSecurity(Sp_item item, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            Sp_sysSort itemSysSort = _itemValidCheckDao.GetItemSysSort(item.Id);

            if (itemSysSort == null)
                return;
            string foodSecuritySort = ConfigData.GetSysConfig("AppConfig", "Taobao", "FoodSecuritySort", string.Empty);
            if (string.IsNullOrEmpty(foodSecuritySort))
            {
                return;
            }

            string[] foodSecuritySortArray = foodSecuritySort.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if ((foodSecuritySortArray == null) || (foodSecuritySortArray.Length <= 0))
            {
                return;
            }
            bool needCheckPropertyFlag = false;
            string itemSortPath = itemSysSort.Syssortpath;
            for (int i = 0; i < foodSecuritySortArray.Length; i++)
            {
                // This is a plain substring test: the first configured fragment found anywhere in
                // Syssortpath turns the check on.
                if (itemSortPath.Contains(foodSecuritySortArray[i]))
                {
                    needCheckPropertyFlag = true;
                    break;
                }
            }
            if (!needCheckPropertyFlag)
                return;

            // Without a food safety record, a single message is added and the field checks below
            // are skipped.
            Sp_foodSecurity item_foodSecurity = _itemValidCheckDao.GetItemFoodSecurity(item.Id);
            if (item_foodSecurity == null)
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckFoodSecurity, "请填写食品安全信息");
            }
            else
            {
                #region 厂名
                if (string.IsNullOrEmpty(item_foodSecurity.Factory))
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckFoodSecurity, "食品安全中,厂名不能为空");
                }
                #endregion

                #region 厂址
                if (string.IsNullOrEmpty(item_foodSecurity.Factorysite))
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckFoodSecurity, "食品安全中,厂址不能为空");
                }
                #endregion

                #region 供应商
                if (string.IsNullOrEmpty(item_foodSecurity.Supplier))
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckFoodSecurity, "食品安全中,供应商不能为空");
                }
                #endregion

                #region 配料表
                if (string.IsNullOrEmpty(item_foodSecurity.Mix))
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckFoodSecurity, "食品安全中,配料表不能为空");
                }
                #endregion

                #region 食品添加剂
                if (string.IsNullOrEmpty(item_foodSecurity.Foodadditive))
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckFoodSecurity, "食品安全中,食品添加剂不能为空");
                }
                #endregion

                #region 保质期
                // Period must be present and must convert through DataConvert.ToInt to a number
                // above zero.
                if (string.IsNullOrEmpty(item_foodSecurity.Period))
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckFoodSecurity, "食品安全中,保质期不能为空");
                }
                else if (DataConvert.ToInt(item_foodSecurity.Period) <= 0)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckFoodSecurity, "食品安全中,保质期应为大于0的整数");
                }
                #endregion

                #region 商家服务电话
                if (string.IsNullOrEmpty(item_foodSecurity.Contact))
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckFoodSecurity, "食品安全中,联系方式不能为空");
                }
                #endregion

                #region 日期判断
                DateTime prodStartDate = item_foodSecurity.Productdatestart;
                DateTime prodEndDate = item_foodSecurity.Productdateend;
                DateTime stockStartDate = item_foodSecurity.Stockdatestart;
                DateTime stockEndDate = item_foodSecurity.Stockdateend;
                // Whatever DataConvert.ToDateTime returns for null counts as an unset date. If any
                // of the four dates equals it, one message is added and the ordering rules are
                // skipped.
                DateTime objDateTimeDefult = DataConvert.ToDateTime(null);
                if (prodStartDate.Equals(objDateTimeDefult) || prodEndDate.Equals(objDateTimeDefult) ||
                    stockStartDate.Equals(objDateTimeDefult) || stockEndDate.Equals(objDateTimeDefult))
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckFoodSecurity, "食品安全中,生产日期或进货日期不能为空");
                }
                else
                {
                    // Ordering rules: production start is not after production end, stock start is
                    // not after stock end, stock start is not before production start, and stock
                    // end is not before production end. Example: production from the 1st to the
                    // 10th and stock from the 5th to the 8th of one month fails only the last
                    // rule.
                    if (DateTime.Compare(prodStartDate, prodEndDate) > 0)
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckFoodSecurity, "食品安全中,生产开始日期大于生产开始日期");
                    }
                    if (DateTime.Compare(stockStartDate, stockEndDate) > 0)
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckFoodSecurity, "食品安全中,进货开始日期大于进货结束日期");
                    }
                    if (DateTime.Compare(stockStartDate, prodStartDate) < 0)
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckFoodSecurity, "食品安全中,进货开始日期要在生产日期之后");
                    }
                    if (DateTime.Compare(stockEndDate, prodEndDate) < 0)
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckFoodSecurity, "食品安全中,进货结束日期，要在生产日期之后");
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// 校验详情
        /// </summary>
        public void ValidatorContent(Sp_item spItem, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // Reads the description HTML through the DAO; a description that is empty or only
            // whitespace gets one message.
            Sp_itemContent itemCon = this._itemValidCheckDao.GetItemContent(spItem.Id);
            if (string.IsNullOrEmpty(itemCon.Content) || string.IsNullOrEmpty(itemCon.Content.Trim()))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckContent, "商品描述不能为空");
            }
            else
            {
                string prdDescription = "";
                // Any img tag, matched without regard to case, makes the description acceptable at
                // once and skips the text-length limits below.
                MatchCollection matches = Regex.Matches(itemCon.Content, "(\\<img[^\\>]+\\>)|(\\<IMG[^\\>]+\\>)|(<img(.|\\s)*>)", RegexOptions.IgnoreCase);

                int count = matches.Count;

                if (count > 0)
                {
                    return;
                }

                // Otherwise the HTML is reduced to text by Validator.ConvertToText and measured in
                // bytes of Encoding.Default. That encoding depends on the runtime and system
                // settings, so the same text can count differently on another machine.
                prdDescription = Validator.ConvertToText(itemCon.Content);
                if (string.IsNullOrEmpty(prdDescription.Trim()))
                {
                    MatchCollection matchs = Regex.Matches(itemCon.Content, "(\\<img[^\\>]+\\>)|(\\<IMG[^\\>]+\\>)|(<img(.|\\s)*>)", RegexOptions.IgnoreCase);

                    int number = matchs.Count;

                    if (number > 0)
                    {
                        return;
                    }

                    // Text that is empty after conversion gets the same message as an empty
                    // description.
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckContent, "商品描述不能为空");
                }
                else if (Encoding.Default.GetByteCount(prdDescription.Trim()) < 5)
                {
                    // The trimmed text must take from 5 to 25000 bytes; e.g. "abcd" is 4 bytes in
                    // a single-byte or UTF-8 encoding and fails.
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckContent, "商品描述不能少于5个字节");
                }
                else if (Encoding.Default.GetByteCount(prdDescription.Trim()) > 25000)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckContent, "商品描述不能多于25000个字节");
                }
            }
        }
        /// <summary>
        /// 校验主图
        /// </summary>
        public void ValidatorMainPicture(Sp_item spItem, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // Pictures are keyed by their zero-based Picindex; when two share an index, the first
            // one the DAO returns is kept.
            Dictionary<int, string> mapPicData = new Dictionary<int, string>();

            IList<Sp_pictures> itemPicList = this._itemValidCheckDao.GetItemPictures(spItem.Id);
            foreach (Sp_pictures pic in itemPicList)
            {
                int index = pic.Picindex;
                if (!mapPicData.ContainsKey(index))
                {
                    // Stored local paths are resolved against the application's
                    // CurrentDomainDirectory.
                    mapPicData.Add(index, System.IO.Path.Combine(CommonUtil.AppConfig.CurrentDomainDirectory, pic.Localpath));
                }
            }
            if (mapPicData != null && mapPicData.Count > 0)
            {
                int key = 0;
                string value = string.Empty;
                StringBuilder sbNoExistPic = new StringBuilder();
                StringBuilder sbPicFormat = new StringBuilder();
                StringBuilder sbNoOneBeyondMemory = new StringBuilder();
                StringBuilder sbTwoBeyondMemory = new StringBuilder();
                string sNoOneSizeBeyondMemory = string.Empty;
                foreach (var kv in mapPicData)
                {
                    key = kv.Key;
                    value = kv.Value;
                    // Numbers shown to the user are one-based (key + 1) and are collected as
                    // ",1,3", then trimmed of commas when reported. A format failure is recorded,
                    // but the file is still tested for existence and size.
                    if (!regex.IsMatch(value))
                    {
                        sbPicFormat.Append("," + (key + 1).ToString());
                    }
                    // A missing file skips the size test. Existing files go through
                    // ImgSizeValidate, which may overwrite them with a compressed copy.
                    if (!File.Exists(value))
                    {
                        sbNoExistPic.Append("," + (key + 1).ToString());
                        continue;
                    }
                    else if (!ImgSizeValidate(value, (key + 1)))
                    {
                        // Index 0, shown as picture 1, has its own limit and message; all other
                        // indexes share the 1MB message.
                        if ((key + 1) <= 1)
                        {
                            sbTwoBeyondMemory.Append("1");
                        }
                        else
                        {
                            sbNoOneBeyondMemory.Append("," + (key + 1).ToString());
                        }

                    }
                }
                // Only one category is reported, in priority order: wrong format, missing file,
                // first picture too large, other pictures too large. E.g. picture 2 in the wrong
                // format and picture 3 missing yields only the format message.
                if (sbPicFormat.Length > 0)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckPicture, "第" + sbPicFormat.ToString().Trim(',') + "张图片格式不是jpg、gif、png或者zip格式");
                }
                else if (sbNoExistPic.Length > 0)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckPicture, "第" + sbNoExistPic.ToString().Trim(',') + "张图片不存在");
                }
                else if (sbTwoBeyondMemory.Length > 0)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckPicture, "第1张图片大小不能超过800KB");
                }
                else if (sbNoOneBeyondMemory.Length > 0)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckPicture, "第" + sbNoOneBeyondMemory.ToString().Trim(',') + "张图片大小不能超过1MB");
                }
            }
            else
            {
                // An item with no picture rows gets only this message.
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckPicture, "图片不能为空");
            }
        }

        #region 基础信息各子项校验
        /// <summary>
        /// 校正商品名称
        /// </summary>
        private void CheckSpName(string prdName, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // Null or empty is an error. Otherwise the trimmed name may take at most 60 bytes in
            // Encoding.Default, so the message's two-bytes-per-Chinese-character rule holds only
            // where that encoding is a double-byte code page.
            if (string.IsNullOrEmpty(prdName))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckName, "商品名称不能为空");
            }
            else if (Encoding.Default.GetByteCount(prdName.Trim()) > 60)
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckName, "商品名称不能大于60个字节，一个汉字为两个字节");
            }
        }

        /// <summary>
        /// 校验新旧程度
        /// </summary>
        private void CheckSpNeworOld(string prdNeworOld, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            if (string.IsNullOrEmpty(prdNeworOld))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckNeworOld, "请选择新旧程度");
            }
        }

        /// <summary>
        /// 校验淘宝数量
        /// </summary>
        private void CheckSpItemNums(int nums, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // Zero or a negative total fails; there is no upper limit here.
            if (nums <= 0)
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckSingleNum, "商品总数必须为大于0的整数");
            }
        }

        /// <summary>
        /// 校验商品所在地（省份）
        /// </summary>
        private void CheckSpProvice(string spProvice, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // Only presence is checked; the value is not compared with any list of provinces.
            if (string.IsNullOrEmpty(spProvice))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckProvice, "请选择所在省份");
            }
        }

        /// <summary>
        /// 校验商品所在地（城市）
        /// </summary>
        private void CheckSpCity(string spCity, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            if (string.IsNullOrEmpty(spCity))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckCity, "请选择所在城市");
            }
        }

        /// <summary>
        /// 校验图片大小
        /// </summary>
        private bool ImgSizeValidate(string path, int picIndex)
        {
            // picIndex is one-based. Picture 1 may take 512,000 bytes (500 × 1024), and later
            // pictures may take 1,048,576 bytes.
            FileInfo info = new FileInfo(path);
            long defaultPicSize = 0L;
            if (picIndex <= 1)
            {
                defaultPicSize = 0x7d000L;  //第一张图片大小不能超过500K
            }
            else
            {
                defaultPicSize = 0x100000L;   //其它图片大小不能超过1MB:1024*1024
            }
            // Files within the limit pass untouched. Larger files go to ImageCompress.ChangeImage
            // with the same path as both source and target, so a successful compression replaces
            // the original file, and its boolean result becomes the answer.
            if (info.Length > defaultPicSize)
            {
                bool flag = false;
                try
                {
                    flag = ImageCompress.ChangeImage(path, defaultPicSize, path);
                }
                catch (Exception ex)
                {
                    // Any exception during compression is logged and counts as too large. A
                    // failure inside logging is swallowed, so picture validation carries on.
                    try
                    {
                        Log.WriteLog(ex);
                    }
                    catch
                    {
                    }
                }
                return flag;
            }
            return true;
        }

        /// <summary>
        /// 校验商品类型
        /// </summary>
        private void CheckSpSellType(string spSellType, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // Only presence is checked, not whether the code exists in the sell-type dictionary.
            if (string.IsNullOrEmpty(spSellType))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckSellType, "请选择出售方式");
            }
        }

        /// <summary>
        /// 校验加价幅度
        /// </summary>
        private void CheckSpPriceRise(decimal spPriceRise, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // Any value above zero passes, fractional ones included.
            if (spPriceRise <= 0.0M)
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckPriceRise, "加价幅度必须为大于0的整数");
            }
        }

        /// <summary>
        /// 校验商品限购数量
        /// </summary>
        private void CheckSpLimitNums(int spLimitNums, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // Zero passes; only negative counts fail.
            if (spLimitNums < 0)
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckLimitNums, "限购件数必须大于等于零");
            }
        }

        /// <summary>
        /// 校验商品有效期
        /// </summary>
        private void CheckSpValidDate(string spValidDate, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            if (string.IsNullOrEmpty(spValidDate))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckValidDates, "请选择有效期");
            }
        }

        private void CheckSpOnSell(string spOnSell, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // Only presence is checked here; the time itself is checked by CheckSpOnSellTime when
            // the option requires it.
            if (string.IsNullOrEmpty(spOnSell))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckOnSell, "上架时间不能为空");
            }
        }

        /// <summary>
        /// 校验上架时间
        /// </summary>
        private void CheckSpOnSellTime(DateTime spOnSellDate, int spOnSellHour, int spOnSellMin, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            string msg = string.Empty;
            // Only the date part of Onselldate is used, and the given hour and minute replace its
            // time. Values outside 0–23 or 0–59 make the DateTime constructor throw
            // ArgumentOutOfRangeException.
            DateTime startDate = new DateTime(spOnSellDate.Year, spOnSellDate.Month, spOnSellDate.Day, spOnSellHour, spOnSellMin, 0);
            DateTime endDate = DateTime.Now.AddDays(20d);
            DateTime beginDate = DateTime.Now.AddMinutes(10d);
            // The allowed window runs from local now plus 10 minutes to now plus 20 days, both
            // ends inclusive. E.g. at exactly 10:00:00, a start of 10:05 the same day fails and
            // 10:10 passes.
            if ((startDate < beginDate) || (startDate > endDate))
            {
                msg = "定时上架时间必须大于" + beginDate.ToString("yyyy-MM-dd HH:mm") + ",小于" + endDate.ToString("yyyy-MM-dd");
            }
            // The message is added only when the time is out of range; an empty one would refuse
            // the item with a blank message.
            if (!string.IsNullOrEmpty(msg))
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckOnsellTime,msg);
            }
        }

        /// <summary>
        /// 校验商家编码
        /// </summary>
        private void CheckSpCode(string spCode, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // An empty code is allowed; otherwise the trimmed code may take at most 30 bytes in
            // Encoding.Default.
            if (string.IsNullOrEmpty(spCode) || Encoding.Default.GetByteCount(spCode.Trim()) <= 30)
            {
                return;
            }
            validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckCode, "商家编码最多可输入30个字节");
        }
        #endregion
        #region 基本属性各子项校验

        public void ValidatorBaseProperty(Sp_item spItem, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // Reads the item's sort record and looks up its category by Syssortid. If the category
            // is missing, one message is added and the property check ends.
            Sp_sysSort itemSysSort = this._itemValidCheckDao.GetItemSysSort(spItem.Id);
            Sys_sysSort tmpSysSort = new Sys_sysSort();

            tmpSysSort = ProductData.GetSortById(itemSysSort.Syssortid);
            //判断 淘宝类目是否存在
            if (tmpSysSort == null)
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckTaobaoSort, "请选择有效的淘宝商品类目");
                return;
            }
            // Work queue of required property definitions. It is processed breadth-first, so child
            // properties unlocked by a chosen value are checked after the current level.
            Queue<Sys_sysProperty> queueSysPrprtyTmp = new Queue<Sys_sysProperty>();
            IList<Sys_sysProperty> topLevelList = ProductData.GetBasicPropertyBySortIdOnlyTopLevel(tmpSysSort.Id);
            IList<Sys_sysProperty> sellProList = ProductData.GetSellPropertyBySortId(itemSysSort.Syssortid);//销售属性
            if (sellProList != null && sellProList.Count > 0)
            {
                foreach (Sys_sysProperty proper in sellProList)
                {
                    // Only required top-level sell properties (Parentid 0) are queued, and they go
                    // ahead of the required basic properties.
                    if (!proper.Allownull && proper.Parentid == 0)
                    {
                        queueSysPrprtyTmp.Enqueue(proper);
                    }
                }

            }
            if (topLevelList != null && topLevelList.Count > 0)
            {
                foreach (Sys_sysProperty proper in topLevelList)
                {
                    if (!proper.Allownull)
                    {
                        queueSysPrprtyTmp.Enqueue(proper);
                    }
                }
            }

            while (queueSysPrprtyTmp.Count > 0)
            {
                Sys_sysProperty curSysProperty = queueSysPrprtyTmp.Dequeue();
                // Loads the item's stored values for this one property. Select and input types use
                // only the first value, while checkbox types check every value.
                IList<Sp_property> spPropertyList = _itemValidCheckDao.GetItemProperties(spItem.Id, curSysProperty.Id);
                if (spPropertyList != null && spPropertyList.Count > 0)
                {
                    if (curSysProperty.Valuetype == 0)  //下拉式属性
                    {
                        Sys_sysPropertyValue tmpSysPropertyValue = null;

                        ValidatorSelectProperty(spItem, spPropertyList[0], curSysProperty, validatorTaoBaoMsg, out tmpSysPropertyValue);
                        // When the chosen value has Haschildproperty set, the child properties
                        // defined for that value are loaded and the required ones join the queue,
                        // so they are checked in a later round.
                        if ((tmpSysPropertyValue != null) && (tmpSysPropertyValue.Haschildproperty))   //有子属性
                        {
                            IList<Sys_sysProperty> childPropertyList = ProductData.GetChildProperty(curSysProperty.Id, spPropertyList[0].Value);
                            if (childPropertyList != null && childPropertyList.Count > 0)
                            {
                                foreach (Sys_sysProperty proper in childPropertyList)
                                {
                                    if (!proper.Allownull)
                                    {
                                        queueSysPrprtyTmp.Enqueue(proper);
                                    }
                                }
                            }
                        }
                    }
                    // Types 0, 1 and 2 are tested as separate ifs; any other Valuetype counts as
                    // satisfied once the item has a stored value.
                    if (curSysProperty.Valuetype == 2)   //自行输入式属性
                    {
                        ValidatorInputProperty(spPropertyList[0], curSysProperty, validatorTaoBaoMsg);

                    }
                    if (curSysProperty.Valuetype == 1)   //复选框属性
                    {
                        ValidatorCheckboxProperty(spPropertyList, curSysProperty, validatorTaoBaoMsg);
                    }
                }
                else //列表中没有找到该属性
                {
                    // With no stored value, the message kind depends on whether the definition is
                    // a sell property.
                    if (curSysProperty.Issellpro)
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckSaleAttributes, "请填写销售属性【" + curSysProperty.Name + "】");
                    }
                    else
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckBaseAttributes, "请填写属性【" + curSysProperty.Name + "】");
                    }
                }
            }

            //用户自行输入的属性值不允许有“其它”, “其他”
            IList<Sys_sysProperty> tmpInputValueTypeProperty = ProductData.GetBasicPropertyBySortId(tmpSysSort.Id);
            // Second pass over the category's full basic property list: ids of free-input
            // properties (Valuetype 2) are collected. Any non-sell item property on one of those
            // ids whose value is exactly 其它 or 其他 is then reported, once per offending entry.
            Dictionary<int, Sys_sysProperty> mapInputValueProperty = new Dictionary<int, Sys_sysProperty>();
            if (tmpInputValueTypeProperty != null && tmpInputValueTypeProperty.Count > 0)
            {
                foreach (Sys_sysProperty proper in tmpInputValueTypeProperty)
                {
                    if (proper.Valuetype == 2) //用户自行输入值
                    {
                        mapInputValueProperty[proper.Id] = proper;
                    }
                }
            }
            if (mapInputValueProperty.Count > 0)
            {
                IList<Sp_property> pro = _itemValidCheckDao.GetItemProperties(spItem.Id);
                if (pro != null && pro.Count > 0)
                {
                    foreach (Sp_property proper in pro)
                    {
                        if (proper.Issellpro == 0 && (proper.Value == "其它" || proper.Value == "其他"))
                        {
                            if (mapInputValueProperty.ContainsKey(proper.Propertyid))
                            {
                                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckBaseAttributes, "属性【" + proper.Name + "】的值不能为“其他”或“其它”");
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 校验复选框式属性
        /// </summary>
        private void ValidatorCheckboxProperty(IList<Sp_property> spPropertyList, Sys_sysProperty currentProperty, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // Maps each allowed value text to its definition. Empty texts are skipped, and a
            // repeated text keeps the last definition read.
            Dictionary<string, Sys_sysPropertyValue> mapTemp = new Dictionary<string, Sys_sysPropertyValue>();

            IList<Sys_sysPropertyValue> propertyValue = ProductData.GetPropertyValuesByPropertyId(currentProperty.Id);

            if (propertyValue != null)
            {
                foreach (var value in propertyValue)
                {
                    if (!string.IsNullOrEmpty(value.Value))
                    {
                        if (mapTemp.ContainsKey(value.Value))
                        {
                            mapTemp.Remove(value.Value);
                        }
                        mapTemp.Add(value.Value, value);
                    }
                }
            }

            foreach (Sp_property prdProperty in spPropertyList)
            {
                // Stored values containing ":-10" are skipped without any check.
                if (prdProperty.Value.Contains(":-10"))
                {
                    continue;
                }
                // Each selected value that is not among the allowed ones adds its own message, so
                // two unknown values give two identical messages.
                if (!mapTemp.ContainsKey(prdProperty.Value))
                {
                    if (currentProperty.Issellpro)
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckSaleAttributes, "请填写销售属性【" + currentProperty.Name + "】");
                    }
                    else
                    {
                        validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckBaseAttributes, "请填写属性【" + currentProperty.Name + "】");
                    }
                }
            }
        }
        /// <summary>
        /// 校验自行输入式属性
        /// </summary>
        private void ValidatorInputProperty(Sp_property spProperty, Sys_sysProperty currentProperty, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg)
        {
            // Only the item's first stored value is passed in; a value that is only whitespace
            // counts as missing.
            if (string.IsNullOrEmpty(spProperty.Value) || string.IsNullOrEmpty(spProperty.Value.Trim()))
            {
                if (currentProperty.Issellpro)
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckSaleAttributes, "请填写销售属性【" + currentProperty.Name + "】");
                }
                else
                {
                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckBaseAttributes, "请填写属性【" + currentProperty.Name + "】");
                }
            }
        }

        /// <summary>
        /// 校验下拉式属性
        /// </summary>
        private void ValidatorSelectProperty(Sp_item spItem, Sp_property spProperty, Sys_sysProperty currentProperty, ValidatorMessage<ValidatorTaobaoEnum> validatorTaoBaoMsg, out Sys_sysPropertyValue sys_sysPropertyValue)
        {

            // The out value stays null unless the stored value exactly matches one of the defined
            // values, using ordinal, case-sensitive Equals. The caller uses it to decide whether
            // child properties apply.
            sys_sysPropertyValue = null;

            IList<Sys_sysPropertyValue> propertyValue = ProductData.GetPropertyValuesByPropertyId(currentProperty.Id);

            if (propertyValue != null)
            {
                foreach (var value in propertyValue)
                {
                    if (!string.IsNullOrEmpty(value.Value) && value.Value.Equals(spProperty.Value))
                    {
                        // For a property named 成色 or 宝贝成色, a value containing 全新 is rejected when
                        // the item's Neworold is "6" or "8". The matched value is still returned,
                        // so its child properties are still followed.
                        if (!string.IsNullOrEmpty(currentProperty.Name) && (currentProperty.Name.Equals("成色") || currentProperty.Name.Equals("宝贝成色")))
                        {
                            if (value.Value.IndexOf("全新") >= 0)
                            {
                                if (!string.IsNullOrEmpty(spItem.Neworold) && spItem.Neworold.Equals("6"))
                                {
                                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckBaseAttributes, "二手商品,'" + currentProperty.Name + "'不能选全新");
                                }
                                else if (!string.IsNullOrEmpty(spItem.Neworold) && spItem.Neworold.Equals("8"))
                                {
                                    validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckBaseAttributes, "闲置商品，'" + currentProperty.Name + "'不能选全新");
                                }
                            }
                        }

                        sys_sysPropertyValue = value;
                        return;
                    }
                }
            }
            // No match, including an empty value list, reports the property as not filled in.
            if (currentProperty.Issellpro)
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckSaleAttributes, "请填写销售属性【" + currentProperty.Name + "】");
            }
            else
            {
                validatorTaoBaoMsg.AddMessage(ValidatorTaobaoEnum.CheckBaseAttributes, "请填写属性【" + currentProperty.Name + "】");
            }
        }
        #endregion

        /// <summary>
        /// Runs the full check and returns the text from GetResultMessage, for callers that need
        /// the outcome as a string rather than as typed messages.
        /// </summary>
        public string CheckItem(int itemId)
        {
            ValidatorMessage<ValidatorTaobaoEnum> validatorMessage = CheckItemTaobao(itemId);
            return validatorMessage.GetResultMessage();
        }
    }
}
