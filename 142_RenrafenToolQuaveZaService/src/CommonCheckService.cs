/*
 * Checks products against the upload requirements and records each missing part as a message,
 * appending the messages into one text. One overload works on stored items: it reads pictures,
 * description and sale-property prices through the DAO, then writes the result to the item and to
 * its transfer record. The other overload works only in memory on list rows, and checks just
 * title, price and photo. Both use CheckBaseInfo for the title and price rules, so a change there
 * applies to both paths.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.IDao;
using Renrafen.Tool.QuaveZa.IService;
using Renrafen.Tool.QuaveZa.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.Service
{
    /// <summary>
    /// 检查商品是否满足有赞上传的要求（标题、价格、图片、描述、规格价格）
    /// </summary>
    public class CommonCheckService : ICommonCheckService, IServiceBase
    {
        /// <summary>
        /// 有赞商品标题的最大字数
        /// </summary>
        private const int MaxNameLength = 100;

        private ICommonCheckDao _commonCheckDao;

        public CommonCheckService(ICommonCheckDao commonCheckDao)
        {
            _commonCheckDao = commonCheckDao;
        }

        /// <summary>
        /// 逐个检查商品：缺项文字写入商品的SellPoint（完整时为空），转换记录的Integrity记为1（完整）或0
        /// </summary>
        public void CheckIntegrity(IList<Sp_item> spItemList)
        {
            // Null or empty input does nothing, and nothing is written to the DAO.
            if (spItemList == null || spItemList.Count <= 0)
            {
                return;
            }
            foreach (Sp_item spItem in spItemList)
            {
                // Messages are appended in a fixed order, each ending with its own semicolon. An
                // item missing both a title and pictures therefore gets both texts joined
                // together.
                string errInfo = CheckBaseInfo(spItem.Name, spItem.Price);
                IList<Sp_pictures> spPictures = _commonCheckDao.GetSppicturesList(spItem.Id);
                if (spPictures == null || spPictures.Count <= 0)
                {
                    errInfo += "商品图片不能为空；";
                }
                Sp_itemContent content = _commonCheckDao.GetSpitemContent(spItem.Id);
                if (content == null || string.IsNullOrEmpty(content.Content))
                {
                    errInfo += "商品描述不能为空；";
                }
                IList<Sp_sellProperty> sellProList = _commonCheckDao.GetSpsellPropertyList(spItem.Id);
                // A null property list counts as having no properties and passes. The break stops
                // at the first non-positive price, so the message appears once however many
                // properties fail.
                if (sellProList != null)
                {
                    foreach (Sp_sellProperty sellPro in sellProList)
                    {
                        if (sellPro.Price <= 0)
                        {
                            errInfo += "销售属性价格必须大于0；";
                            break;
                        }
                    }
                }

                // SellPoint is overwritten even when errInfo is empty, which clears any messages
                // left by an earlier check.
                spItem.SellPoint = errInfo;
                _commonCheckDao.UpdateSpitem(spItem);

                Sp_transferRecord spTransferRecord = _commonCheckDao.GetSptransferRecord(spItem.Id);
                // Only a record that was found and has a positive Id is updated. An item without a
                // transfer record keeps only its SellPoint result.
                if (spTransferRecord != null && spTransferRecord.Id > 0)
                {
                    spTransferRecord.Integrity = string.IsNullOrEmpty(errInfo) ? 1 : 0;
                    _commonCheckDao.UpdateSptransferRecord(spTransferRecord);
                }
            }
        }

        /// <summary>
        /// 按列表行上的标题、价格、图片检查，结果写回行的Integrity和Modifyinfo
        /// </summary>
        public void CheckIntegrity(IList<QuaveZaTransDetailItemViewEntity> viewEntityList)
        {
            if (viewEntityList == null || viewEntityList.Count <= 0)
            {
                return;
            }
            foreach (QuaveZaTransDetailItemViewEntity viewEntity in viewEntityList)
            {
                // The price text goes through DataConvert.ToDecimal. A row is marked complete
                // exactly when no message was added.
                string errInfo = CheckBaseInfo(viewEntity.ItemName, DataConvert.ToDecimal(viewEntity.Price));
                if (string.IsNullOrEmpty(viewEntity.Photo))
                {
                    errInfo += "商品图片不能为空；";
                }
                viewEntity.Modifyinfo = errInfo;
                viewEntity.Integrity = string.IsNullOrEmpty(errInfo);
            }
        }

        /// <summary>
        /// 标题和价格的检查，返回缺项文字（没有缺项时为空）
        /// </summary>
        private string CheckBaseInfo(string name, decimal price)
        {
            string errInfo = string.Empty;
            // A title of only whitespace counts as empty. The length rule applies only to
            // non-empty titles and measures the untrimmed text, so 101 characters, spaces
            // included, fails.
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(name.Trim()))
            {
                errInfo += "商品标题不能为空；";
            }
            else if (name.Length > MaxNameLength)
            {
                errInfo += "商品标题不能超过" + MaxNameLength + "字；";
            }
            // Zero and negative prices both fail.
            if (price <= 0)
            {
                errInfo += "商品价格必须大于0；";
            }
            return errInfo;
        }
    }
}
