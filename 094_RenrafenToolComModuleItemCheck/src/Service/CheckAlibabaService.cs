/*
 * Checks a stored item against listing rules for Alibaba and collects every problem into one
 * ValidatorMessage keyed by ValidatorAlibabaEnum category. CheckItem, the IItemCheckService entry
 * point, calls CheckItemAlibaba. That method loads the item through the injected DAO and then runs
 * the description, main-picture, title and required-property checks in that order, each appending
 * to the same message object. Category and property definitions come from ToolServer.ProductData,
 * item data comes from the DAO, and picture files are read from disk under the application
 * directory. The picture check can rewrite oversized image files in place through ImageCompress.
 */
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.Common;
using Renrafen.Tool.ComModule.ItemCheck.IDao;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Renrafen.Tool.ComModule.Commom;
using System.Text;
using Newtonsoft.Json;

namespace Renrafen.Tool.ComModule.ItemCheck.Service
{
    public class CheckAlibabaService : CommonBaseService, ICheckAlibabaService, IItemCheckService
    {
        IItemValidCheckDao _itemValidCheckDao = null;
        /// <summary>
        /// A path passes when it contains a dot followed by gif, jpg, jpeg or png in any letter
        /// case. The pattern has no end anchor, so the extension is sought anywhere in the full
        /// path, and bmp is not accepted.
        /// </summary>
        private readonly Regex regex = new Regex(@"\\*\.([Gg][Ii][Ff]|[Jj][Pp][Gg]|[Jj][Pp][Ee][Gg]|[Pp][Nn][Gg])");
        Dictionary<string, string> dic = null;
        Dictionary<string, string> dicOnsell = null;
        Dictionary<string, string> dicSyyfmb = null;
        Dictionary<string, string> dicSellType = null;

        public CheckAlibabaService(IItemValidCheckDao itemValidCheckDao)
        {
            // The DAO is both kept in _itemValidCheckDao, which every check below reads, and
            // passed to the base class through RegisterDao.
            _itemValidCheckDao = itemValidCheckDao;
            RegisterDao(_itemValidCheckDao);
        }

        public ValidatorMessage<ValidatorAlibabaEnum> CheckItemAlibaba(int itemId)
        {
            var validatorAlibabaMsg = new ValidatorMessage<ValidatorAlibabaEnum>();
            SysEnumNameAndValue sysEnumNameAndValue = new SysEnumNameAndValue();

            Sp_item spItem = _itemValidCheckDao.GetItem(itemId);

            // When no item exists for itemId, no check runs and the message object is returned
            // with no entries added.
            if (spItem != null)
            {
                //检查
                ValidatorContent(spItem, validatorAlibabaMsg);
                // Each check adds its own messages, so a check that finds problems never stops the
                // later ones.
                ValidatorMainPicture(spItem, validatorAlibabaMsg);
                ValidatorBaseInfo(spItem, validatorAlibabaMsg);
                ValidatorBaseProperty(spItem, validatorAlibabaMsg);
            }

            return validatorAlibabaMsg;
        }

        private void ValidatorBaseProperty(Sp_item spItem, ValidatorMessage<ValidatorAlibabaEnum> validatorAlibabaMsg)
        {
            var spSysSort = _itemValidCheckDao.GetItemSysSort(spItem.Id);
            Sys_sysSort sortNow = new Sys_sysSort();
            sortNow = ToolServer.ProductData.GetSortById(spSysSort.Syssortid);
            // The item's category id comes from the DAO record and is resolved through
            // ToolServer.ProductData. An unknown id produces one category message and skips every
            // property check.
            if (sortNow == null)
            {
                validatorAlibabaMsg.AddMessage(
                    ValidatorAlibabaEnum.分类, string.Format("请选择有效的淘宝商品类目")
                    );
            }
            else
            {
                // Only required properties are queued: required sale properties with Parentid 0,
                // and every required entry in the top-level basic list. A property found in both
                // lists is queued twice and can be reported twice.
                Queue<Sys_sysProperty> queueProperty = new Queue<Sys_sysProperty>();
                var listBasic = ToolServer.ProductData.GetBasicPropertyBySortIdOnlyTopLevel(sortNow.Id);//基本属性
                var listSell = ToolServer.ProductData.GetSellPropertyBySortId(spSysSort.Syssortid);//销售属性
                Dictionary<string, Sys_sysProperty> dicTr = new Dictionary<string, Sys_sysProperty>();  //属性转换成键值对
                if (listSell != null && listSell.Count > 0)
                {
                    foreach (Sys_sysProperty tempProperty in listSell)
                    {
                        dicTr[tempProperty.Keys] = tempProperty;
                        if (!tempProperty.Allownull)
                        {
                            //仅仅把必填项放在队列
                            if (tempProperty.Parentid == 0)
                            {
                                queueProperty.Enqueue(tempProperty);
                            }
                            //parentId!=0的销售属性是销售别名属性先不做验证
                        }
                    }
                }
                if (listBasic != null && listBasic.Count > 0)
                {
                    foreach (Sys_sysProperty tempProperty in listBasic)
                    {
                        dicTr[tempProperty.Keys] = tempProperty;
                        //只过滤基本属性的必填项
                        if (!tempProperty.Allownull)
                        {
                            queueProperty.Enqueue(tempProperty);
                        }
                    }
                }

                var productfeature = _itemValidCheckDao.GetSpAlibabaItemByItemId(spItem.Id);
                Dictionary<string, string> dicFeature = new Dictionary<string, string>();
                if (productfeature != null && ! string.IsNullOrEmpty(productfeature.Productfeaturelist))
                {
                    // Each backslash becomes a forward slash before the JSON is parsed into a
                    // key/value map. When the record or its Productfeaturelist is missing, the map
                    // stays empty and every queued property is reported.
                    string productfeatureStr = productfeature.Productfeaturelist.Replace(@"\", @"/");
                    dicFeature = JsonConvert.DeserializeObject<Dictionary<string, string>>(productfeatureStr);
                }

                // Only the presence of the property's Keys in the feature map is tested, not its
                // value. For a required property whose Keys is "p1", the map {"p2":"x"} yields one
                // "请填写属性" message with the property name appended, while {"p1":""} yields none.
                // Sale properties are reported under 销售属性, all others under 属性.
                while (queueProperty.Count > 0)
                {
                    //必填属性出队操作，判断是否已经填写
                    Sys_sysProperty propertyTemp = queueProperty.Dequeue();
                    //找不到输入框也没有下拉框的信息
                    if (!dicFeature.ContainsKey(propertyTemp.Keys))
                    {
                        if (propertyTemp.Issellpro == true)
                        {
                            validatorAlibabaMsg.AddMessage(
                                ValidatorAlibabaEnum.销售属性, string.Format("请填写销售属性" + propertyTemp.Name)
                            );
                        }
                        else
                        {
                            validatorAlibabaMsg.AddMessage(
                                ValidatorAlibabaEnum.属性, string.Format("请填写属性" + propertyTemp.Name)
                            );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 校验下拉类型属性的值是否为有效的属性值
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="spProperty"></param>
        /// <param name="currentProperty"></param>
        /// <param name="validatorAlibabaMsg"></param>
        /// <param name="sys_sysPropertyValue"></param>
        private void ValidatorSelectProperty(Sp_item spItem, Sp_property spProperty, Sys_sysProperty currentProperty, ValidatorMessage<ValidatorAlibabaEnum> validatorAlibabaMsg, out Sys_sysPropertyValue sys_sysPropertyValue)
        {
            // Returns as soon as any non-empty candidate value equals spProperty.Value exactly,
            // using an ordinal, case-sensitive comparison. When there are no candidates or none
            // match, messages are added.
            sys_sysPropertyValue = null;
            var lstProValue = ToolServer.ProductData.GetPropertyValuesByPropertyId(currentProperty.Id);
            if (lstProValue != null)
            {
                foreach (Sys_sysPropertyValue item in lstProValue)
                {
                    if (!string.IsNullOrEmpty(item.Value) && item.Value.Equals(spProperty.Value))
                    {
                        return;
                    }
                }
            }
            if (currentProperty.Issellpro == true)
            {
                validatorAlibabaMsg.AddMessage(
                    ValidatorAlibabaEnum.销售属性, string.Format("请填写销售属性" + currentProperty.Name)
                );
            }
            validatorAlibabaMsg.AddMessage(
                ValidatorAlibabaEnum.属性, string.Format("请填写属性" + currentProperty.Name)
            );
        }

        private void ValidatorCheckboxProperty(IList<Sp_property> spPropertyList, Sys_sysProperty currentProperty, ValidatorMessage<ValidatorAlibabaEnum> validatorAlibabaMsg)
        {
            var dicValue = new Dictionary<string, Sys_sysPropertyValue>();
            var lstProValue = ToolServer.ProductData.GetPropertyValuesByPropertyId(currentProperty.Id);

            if (lstProValue != null)
            {
                foreach (Sys_sysPropertyValue item in lstProValue)
                {
                    if (!string.IsNullOrEmpty(item.Value))
                    {
                        // Candidate values are keyed by their text, and a repeated value replaces
                        // the earlier entry. Removing it before Add keeps Add from throwing on a
                        // duplicate key.
                        if (dicValue.ContainsKey(item.Value))
                        {
                            dicValue.Remove(item.Value);
                        }
                        dicValue.Add(item.Value, item);
                    }
                }
            }
            // Each submitted value missing from the candidates adds its own message, so three
            // unknown values give three identical messages.
            foreach (Sp_property item in spPropertyList)
            {
                if (!dicValue.ContainsKey(item.Value))
                {
                    if (currentProperty.Issellpro == true)
                    {
                        validatorAlibabaMsg.AddMessage(
                            ValidatorAlibabaEnum.销售属性, string.Format("请填写销售属性" + currentProperty.Name)
                        );
                    }
                    else
                    {
                        validatorAlibabaMsg.AddMessage(
                            ValidatorAlibabaEnum.属性, string.Format("请填写属性" + currentProperty.Name)
                        );
                    }
                }
            }
        }

        /// <summary>
        /// 必填属性中，没有填写的情况归类为一类：没有填写，默认是输入类型的
        /// </summary>
        /// <param name="spProperty"></param>
        /// <param name="currentProperty"></param>
        /// <param name="validatorAlibabaMsg"></param>
        private void ValidatorInputProperty(Sp_property spProperty, Sys_sysProperty currentProperty, ValidatorMessage<ValidatorAlibabaEnum> validatorAlibabaMsg)
        {
            // A value made only of whitespace counts as unfilled, the same as null or empty.
            if (string.IsNullOrEmpty(spProperty.Value) || string.IsNullOrEmpty(spProperty.Value.Trim()))
            {
                if (currentProperty.Issellpro == true)
                {
                    validatorAlibabaMsg.AddMessage(
                        ValidatorAlibabaEnum.销售属性, string.Format("请填写销售属性" + currentProperty.Name)
                    );
                }
                else
                {
                    validatorAlibabaMsg.AddMessage(
                        ValidatorAlibabaEnum.属性, string.Format("请填写属性" + currentProperty.Name)
                    );
                }
            }
        }

        /// <summary>
        /// 校验商品基本信息
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="validatorAlibabaMsg"></param>
        private void ValidatorBaseInfo(Sp_item spItem, ValidatorMessage<ValidatorAlibabaEnum> validatorAlibabaMsg)
        {
            //检查商品标题
            CheckSpName(spItem.Name, validatorAlibabaMsg);
        }
        /// <summary>
        /// 检查商品名称
        /// </summary>
        /// <param name="prdName"></param>
        /// <param name="validatorAlibabaMsg"></param>
        private void CheckSpName(string prdName, ValidatorMessage<ValidatorAlibabaEnum> validatorAlibabaMsg)
        {
            // Length is the byte count of the trimmed name under Encoding.Default and must be
            // between 3 and 60 inclusive. The messages assume two bytes per Chinese character,
            // which holds for a double-byte default code page. With such a code page, 2 Chinese
            // characters (4 bytes) pass and 31 (62 bytes) fail.
            if (string.IsNullOrEmpty(prdName) || Encoding.Default.GetByteCount(prdName.Trim()) < 3)
            {
                validatorAlibabaMsg.AddMessage(
                    ValidatorAlibabaEnum.标题, string.Format("商品名称不能小于3个字节，一个汉字为两个字节")
                    );
            }
            else if (Encoding.Default.GetByteCount(prdName.Trim()) > 60)
            {
                validatorAlibabaMsg.AddMessage(
                    ValidatorAlibabaEnum.标题, string.Format("商品名称不能大于60个字节，一个汉字为两个字节")
                    );
            }
        }

        /// <summary>
        /// 检查主图
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="validatorAlibabaMsg"></param>
        private void ValidatorMainPicture(Sp_item spItem, ValidatorMessage<ValidatorAlibabaEnum> validatorAlibabaMsg)
        {
            var dicPic = new Dictionary<int, string>();
            var spMainPictures = _itemValidCheckDao.GetItemPictures(spItem.Id);
            for (int i = 0; i < spMainPictures.Count; i++)
            {
                int index = spMainPictures[i].Picindex;
                // Pictures are keyed by Picindex, and only the first picture seen for an index is
                // kept. Each path is the stored Localpath joined to the application directory.
                if (!dicPic.ContainsKey(index))
                {
                    dicPic.Add(index, System.IO.Path.Combine(AppConfig.CurrentDomainDirectory, spMainPictures[i].Localpath));
                }
            }
            // When the item has no picture rows at all, the only message added says that pictures
            // are required.
            if (dicPic == null || dicPic.Count <= 0)
            {
                validatorAlibabaMsg.AddMessage(
                            ValidatorAlibabaEnum.图片, string.Format("图片不能为空")
                            );
            }
            else
            {
                int imgIndex = 0;
                string imgurl = string.Empty;
                StringBuilder errorFileNull = new StringBuilder();
                StringBuilder errorpicformat = new StringBuilder();
                StringBuilder erroImgSize = new StringBuilder();
                string errorMessage = string.Empty;
                foreach (KeyValuePair<int, string> item in dicPic)
                {
                    imgIndex = item.Key;
                    imgurl = item.Value;
                    // Every picture goes through all three tests. A picture with a bad extension
                    // is still checked for existence and size, and may still be compressed.
                    if (!regex.IsMatch(imgurl))
                    {
                        errorpicformat.Append("," + (imgIndex + 1).ToString());
                    }

                    if (!File.Exists(imgurl)) //验证主图文件是否存在
                    {
                        errorFileNull.Append("," + (imgIndex + 1).ToString());
                    }
                    else
                    {
                        // ImgSizeValidate can overwrite the file with a compressed copy, so
                        // running this check can change files on disk.
                        if (!ImgSizeValidate(imgurl)) //若存在，验证图片大小是否小于990k
                        {
                            erroImgSize.Append("," + (imgIndex + 1).ToString());
                        }
                    }
                }

                // Indexes are shown 1-based, and at most one picture message is added, chosen in
                // the order format, then missing file, then size. For example, bad formats at
                // Picindex 0 and 2 build ",1,3", which is trimmed to "1,3" and gives a message
                // starting "第1,3张".
                if (errorpicformat.Length > 0)
                {
                    errorMessage = "第" + errorpicformat.ToString().Trim(',') + "张图片格式不是jpg、jpeg、png或者gif格式";
                    validatorAlibabaMsg.AddMessage(ValidatorAlibabaEnum.图片, errorMessage);
                }
                else if (errorFileNull.Length > 0)
                {
                    errorMessage = "第" + errorFileNull.ToString().Trim(',') + "张图片不存在";
                    validatorAlibabaMsg.AddMessage(ValidatorAlibabaEnum.图片, errorMessage);
                }
                else if (erroImgSize.Length > 0)
                {
                    errorMessage = "第" + erroImgSize.ToString().Trim(',') + "张图片大小超过990K";
                    validatorAlibabaMsg.AddMessage(ValidatorAlibabaEnum.图片, errorMessage);
                }
            }
        }

        /// <summary>
        /// 验证图片大小是否小于990K
        /// </summary>
        /// <param name="path">图片路径</param>
        /// <returns>true表示小于990K,false表示大于990K</returns>
        private bool ImgSizeValidate(string path)
        {
            FileInfo fi = new FileInfo(path);
            // 1013760 bytes is 990 × 1024, the 990K limit. Files at or under this size pass
            // untouched.
            long SIZE = 1013760;
            if (fi.Length > SIZE)
            {
                // Larger files are compressed in place, with the same path as both source and
                // target, and the result of ChangeImage becomes the answer. Any exception is
                // logged, a failure while logging is ignored, and the method then returns false.
                bool flagCompress = false;
                try
                {
                    //指定路径压缩，以免多次压缩致使图片质量太差
                    flagCompress = ImageCompress.ChangeImage(path, SIZE, path);
                }
                catch (Exception ex)
                {
                    try
                    {
                        Log.WriteLog(ex);
                    }
                    catch
                    {
                    }
                }
                return flagCompress;
            }
            else
                return true;
        }

        /// <summary>
        /// 校验商品描述
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="validatorAlibabaMsg"></param>
        private void ValidatorContent(Sp_item spItem, ValidatorMessage<ValidatorAlibabaEnum> validatorAlibabaMsg)
        {
            var spItemContent = _itemValidCheckDao.GetItemContent(spItem.Id);
            if (string.IsNullOrEmpty(spItemContent.Content) || string.IsNullOrEmpty(spItemContent.Content.Trim()))
            {
                validatorAlibabaMsg.AddMessage(
                    ValidatorAlibabaEnum.描述, string.Format("商品描述不能为空")
                    );
            }
            else
            {
                // Non-empty HTML is reduced to text with Validator.ConvertToText. When no visible
                // text remains, the description still passes if it contains any <img tag, so a
                // description made only of images is accepted.
                string validataContentStr = Validator.ConvertToText(spItemContent.Content);
                if (string.IsNullOrEmpty(validataContentStr.Trim()))
                {
                    // With IgnoreCase, the first alternative already matches <IMG tags too, and a
                    // single match of any alternative is enough.
                    MatchCollection matches = Regex.Matches(spItemContent.Content, @"(\<img[^\>]+\>)|(\<IMG[^\>]+\>)|(<img(.|\s)*>)", RegexOptions.IgnoreCase);
                    if (matches.Count <= 0)
                    {
                        validatorAlibabaMsg.AddMessage(
                            ValidatorAlibabaEnum.描述, string.Format("商品描述不能为空")
                            );
                    }
                }
            }
        }

        public string CheckItem(int itemId)
        {
            // Flattens the collected messages into one string through GetResultMessage. This is
            // the method that callers resolving IItemCheckService by the name "Alibaba" reach.
            return CheckItemAlibaba(itemId).GetResultMessage();
        }
    }
}
