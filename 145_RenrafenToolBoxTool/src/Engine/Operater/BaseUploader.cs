/*
 * Uploader operator that turns one stored entity into per-content upload values and records upload
 * results. InitialUpload must run first: it sets the entity, key and operation id that
 * GetUploadValue and both SetUploadEnd overloads read, and those overloads do nothing while no
 * entity is set. For each content, GetUploadValue reads the field from the entity itself or joins
 * values from related entities. It then passes the result through an overridable transform, and
 * UploadDataCustom hands it to the overridable upload hook.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Tool.Dal;
using Renrafen.ToolBox.Tool.Engine.DataOperate;
using Renrafen.ToolBox.Tool.Engine.DataPlatform;
using Renrafen.ToolBox.Tool.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Renrafen.ToolBox.Tool.Engine.Operater
{
    public class BaseUploader : ParentOperater
    {
        #region===字段CUSTOM===

        /// <summary>
        /// Assigned only in InitialUpload and null before that, which turns both SetUploadEnd
        /// overloads into no-ops.
        /// </summary>
        private EntityCustom uploadEntity;
        private string uploadDataKey;
        private int optId;

        #endregion

        public BaseUploader(int sysId)
            : base(sysId)
        {

        }

        /// <summary>
        /// Sealed: subclasses override VtUploadDataCustom, which receives the value already
        /// resolved and transformed by GetUploadValue.
        /// </summary>
        protected sealed override bool UploadDataCustom(BaseOperate ope, OperateContent content)
        {
            UploadOperate uploadOpe = ope as UploadOperate;
            return VtUploadDataCustom(uploadOpe, content, GetUploadValue(uploadOpe, content));
        }

        protected virtual bool VtUploadDataCustom(UploadOperate curOpe, OperateContent content, object uploadValue)
        {
            return false;
        }

        /// <summary>
        /// Saves the result for the whole step, keeps the returned key and fires the finish event
        /// with it. The shop name stays null when ShopId matches no shop.
        /// </summary>
        public override void SetUploadEnd(BaseDataOperate dataOpe, UploadStep curStep)
        {

            if (uploadEntity != null)
            {
                Sys_shop shop = ToolServer.ShopData.GetShopById(base.ShopId);
                string shopName = null;
                if (shop != null)
                {
                    shopName = shop.Name;
                }

                uploadDataKey = dataOpe.SaveUploadRs(uploadEntity, optId, base.ShopId, shopName, curStep);
                base.FireUploadFinishEvent(uploadDataKey);
            }
        }

        /// <summary>
        /// Records one result of the given operation type with its failure text. An empty key is
        /// replaced by the gather key of the current step, and the content returned alongside that
        /// key is discarded.
        /// </summary>
        public override void SetUploadEnd(BaseDataOperate dataOpe, DataOpeType dataOpeType, string failRs, string key)
        {
            if (uploadEntity != null)
            {
                OperateContent content;
                if (string.IsNullOrEmpty(key))
                {
                    content = null;
                    key = GetGatherKey(CurStep, out content);
                }

                Sys_shop shop = ToolServer.ShopData.GetShopById(base.ShopId);
                string shopName = null;
                if (shop != null)
                {
                    shopName = shop.Name;
                }

                dataOpe.SaveUploadRs(uploadEntity, optId, base.ShopId, shopName, dataOpeType, failRs, key, base.CurStep.TmpData);
            }
        }

        /// <summary>
        /// Must be called before any value lookup, because GetUploadValue dereferences the entity
        /// for every non-null content.
        /// </summary>
        public override void InitialUpload(EntityCustom uploadEntity, string uploadDataKey, int optId)
        {
            this.uploadEntity = uploadEntity;
            this.uploadDataKey = uploadDataKey;
            this.optId = optId;
        }

        /// <summary>
        /// Resolves the value for one content. Example: related entities giving decimal 12.5 and
        /// double 3 produce "12.50|3.00".
        /// </summary>
        protected sealed override object GetUploadValue(BaseOperate ope, OperateContent content)
        {
            UploadOperate uploadOpe = ope as UploadOperate;

            // Without content there is no field to read, so the operation's default value is
            // returned directly and no transform is applied.
            if (content == null)
            {
                return uploadOpe.DefaultValue;
            }

            object value = null;
            // Table names are compared case-insensitively; on a match the field is read straight
            // from the upload entity as a trimmed string.
            if (content.Tablename.ToLower() == uploadEntity.Name.ToLower())
            {
                value = uploadEntity.GetString(content.Fieldname).Trim();
            }
            else
            {
                if (content.Fieldname == null)
                {
                    value = uploadOpe.DefaultValue;
                }
                else
                {
                    BaseDataOperate dataOpe = DataOperateFactory.GetDataOperate(base.CurContentType);
                    // Fetches related rows of the named table for the upload entity, passing the
                    // operation id, shop id and the current upload step's data operation type.
                    IList<EntityCustom> relEntities = dataOpe.GetUploadRelEntity(uploadEntity, optId, content.Tablename, base.ShopId, CurUploadStep.DataOpeType, content.Fieldname);
                    if (relEntities.Count <= 0)
                    {
                        value = uploadOpe.DefaultValue;
                    }
                    else
                    {
                        string transValue = null;
                        string curValue = null;
                        object valueObj = null;
                        for (int i = 0; i < relEntities.Count; i++)
                        {
                            valueObj = relEntities[i][content.Fieldname];
                            // Decimals and doubles are formatted with two decimals, dates as
                            // yyyy-MM-dd, and anything else with ToString, with null kept as null.
                            if (valueObj is decimal)
                            {
                                curValue = ((decimal)valueObj).ToString("0.00");
                            }
                            else if (valueObj is double)
                            {
                                curValue = ((double)valueObj).ToString("0.00");
                            }
                            else if (valueObj is DateTime)
                            {
                                curValue = ((DateTime)valueObj).ToString("yyyy-MM-dd");
                            }
                            else
                            {
                                curValue = (valueObj == null ? null : valueObj.ToString());
                            }
                            // Values are joined with '|', but while the joined text is still empty
                            // the next value replaces it. Leading null or empty values therefore
                            // vanish (null then "a" gives "a"), while later ones leave an empty
                            // segment ("a" then null gives "a|").
                            if (string.IsNullOrEmpty(transValue))
                            {
                                transValue = curValue;
                            }
                            else
                            {
                                transValue = transValue + "|" + curValue;
                            }
                        }

                        value = transValue;
                    }
                }
            }
            // Whether or not the hook reports a change, the value it wrote out is the one
            // returned.
            if (TransUploadValue(uploadOpe, content, value, out value))
            {
                return value;
            }

            return value;
        }

        #region ===自定义转换规则===

        /// <summary>
        /// 自定义转换规则
        /// </summary>
        private bool TransUploadValue(UploadOperate curOpe, OperateContent content, object beforeTranValue, out object afterTranValue)
        {
            // A null content skips the hook and returns the value unchanged with false.
            if (content == null)
            {
                afterTranValue = beforeTranValue;
                return false;
            }
            return VtTransUploadValue(curOpe, content, beforeTranValue, out afterTranValue);
        }

        /// <summary>
        /// The default transform passes the value through and returns false; overrides set
        /// afterTranValue and may return true to signal a change.
        /// </summary>
        protected virtual bool VtTransUploadValue(UploadOperate curOpe, OperateContent content, object beforeTranValue, out object afterTranValue)
        {
            afterTranValue = beforeTranValue;
            return false;
        }

        #endregion

        protected EntityCustom UploadEntity
        {
            get { return uploadEntity; }
        }

        /// <summary>
        /// Direct cast, so a current operation that is not an UploadOperate throws
        /// InvalidCastException; only a missing operation gives null.
        /// </summary>
        protected UploadOperate CurUploadOpe
        {
            get
            {
                BaseOperate ope = CurOpe;
                if (ope != null)
                {
                    return (UploadOperate)ope;
                }
                return null;
            }
        }

        protected UploadStep CurUploadStep
        {
            get
            {
                BaseStep step = CurStep;
                if (step != null)
                {
                    return (UploadStep)step;
                }
                return null;
            }
        }

        protected int OptId
        {
            get
            {
                return optId;
            }
        }
    }

}
