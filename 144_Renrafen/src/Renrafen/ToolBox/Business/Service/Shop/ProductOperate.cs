using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Engine;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    /// <summary>
    /// 商品信息的上传处理
    /// 因为操作过于简单，此处无任何意义。
    /// </summary>
    public class ProductOperate : BaseDataOperate
    {
        /// <summary>
        /// 获取主表名称
        /// </summary>
        public override string MainTableName
        {
            get
            {
                return Resources2.StringTable.GetText2(34024);
            }
        }

        /// <summary>
        /// 根据采集到的数据获取记录的key。如果无相关数据，请返回string.Empty或者null.
        /// key一般是单据编号或订单编号。采集时使用。
        /// </summary>
        /// <param name="uploadEntity">上传过来的键值数据</param>
        /// <param name="shopId">店铺编号</param>
        /// <returns>返回数据库中的keyValue</returns>
        public override string GetKeyFromData(EntityCustom uploadEntity, int shopId)
        {
            // Product records give no key, so there is no match with stored data.
            return string.Empty;
        }

        /// <summary>
        /// 检查上传的字段是否合法
        /// </summary>
        /// <param name="uploadEntity">上传的实体数据</param>
        public override void CheckUploadEntity(EntityCustom uploadEntity)
        {
            // Throws when the entity is null or its name, in lower case, differs from the main
            // table name; a null Name throws from ToLower instead.
            if (uploadEntity == null || uploadEntity.Name.ToLower() != Resources2.StringTable.GetText2(34024))
            {
                throw new Exception(Resources2.StringTable.GetText2(34042));
            }
        }

        /// <summary>
        /// 获取上传的关联的实体
        /// </summary>
        /// <param name="uploadEntity">上传主实体</param>
        /// <param name="optId">操作标记</param>
        /// <param name="relTableName">关联的表名</param>
        /// <param name="shopId">店铺编号</param>
        /// <param name="dataOpeType">数据操作相关类型</param>
        /// <param name="fieldNames">表中的字段名</param>
        /// <returns>返回关联实体</returns>
        public override IList<EntityCustom> GetUploadRelEntity(EntityCustom uploadEntity, int optId, string relTableName, int shopId,
            DataOpeType dataOpeType, params string[] fieldNames)
        {
            // Validation still runs so a wrong entity fails here, even though there are never any
            // related entities.
            CheckUploadEntity(uploadEntity);
            return new List<EntityCustom>();
        }

        /// <summary>
        /// 保存上传的结果，这样用户在本地下次再上传的时候，会直接使用这次上传得到的result，不需要再次向服务器上传，可以提高性能
        /// </summary>
        /// <param name="uploadEntity">上传成功后得到的实体</param>
        /// <param name="optId">操作编码</param>
        /// <param name="shopId">店铺编码</param>
        /// <param name="shopName">店铺名称</param>
        /// <param name="step">上传步骤</param>
        public override string SaveUploadRs(EntityCustom uploadEntity, int optId, int shopId, string shopName, UploadStep step)
        {
            // Both values come from the step's temporary data and may be null; the key is returned
            // even though the overload below saves nothing.
            string sFailRs = step.TmpData.GetStringNull(Resources2.StringTable.GetText2(34070));
            string sKey = step.TmpData.GetStringNull(Resources2.StringTable.GetText2(34092));
            SaveUploadRs(uploadEntity, optId, shopId, shopName, step.DataOpeType, sFailRs, sKey, step.TmpData);
            return sKey;
        }

        /// <summary>
        /// 保存上传的结果，这样用户在本地下次再上传的时候，会直接使用这次上传得到的result，不需要再次向服务器上传，可以提高性能
        /// </summary>
        /// <param name="uploadEntity">上传成功后得到的实体</param>
        /// <param name="optId">操作编码</param>
        /// <param name="shopId">店铺编码</param>
        /// <param name="shopName">店铺名称</param>
        /// <param name="dataOpeType">数据操作类型</param>
        /// <param name="failRs">失败原因以及其他的补充信息</param>
        /// <param name="key">返回的特征值</param>
        /// <param name="gatherData">临时数据实体</param>
        public override void SaveUploadRs(EntityCustom uploadEntity, int optId, int shopId, string shopName, DataOpeType dataOpeType,
              string failRs, string key, EntityCustom gatherData)
        {
        }

        /// <summary>
        /// 根据键值查询店铺数据
        /// </summary>
        /// <param name="shopId">店铺编码</param>
        /// <param name="key">主数据编码</param>
        /// <returns>返回店铺的原始数据</returns>
        protected override EntityCustom GetEntity(int shopId, string key)
        {
            // Null means there is never stored shop data to look up for a key.
            return null;
        }

        /// <summary>
        /// 保存采集到的数据
        /// 如果返回null则表示不需要处理
        /// </summary>
        /// <param name="gatherData">采集的数据</param>
        /// <param name="shopId">店铺编码</param>
        /// <param name="key">主数据编码</param>
        /// <param name="keyContent">对应的键值对</param>
        public override EntityCustom SaveGatherData(EntityCustom gatherData, int shopId, string key, OperateContent keyContent)
        {
            // Null signals that the gathered data needs no handling.
            return null;
        }

    }
}
