using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 数据操作：how the data of one content type is read for an upload and stored after a run
    /// (registered per content type with DataOperateFactory.SetDataOperate)
    /// </summary>
    public abstract class BaseDataOperate
    {
        /// <summary>
        /// 获取主表名称
        /// </summary>
        public abstract string MainTableName { get; }

        /// <summary>
        /// 根据上传的数据获取记录的key（无相关数据时为string.Empty或null）
        /// </summary>
        /// <param name="uploadEntity">上传的数据</param>
        /// <param name="shopId">店铺编号</param>
        public abstract string GetKeyFromData(EntityCustom uploadEntity, int shopId);

        /// <summary>
        /// 检查上传的数据是否合法（不合法时抛出异常）
        /// </summary>
        /// <param name="uploadEntity">上传的数据</param>
        public abstract void CheckUploadEntity(EntityCustom uploadEntity);

        /// <summary>
        /// 获取上传数据关联的实体
        /// </summary>
        /// <param name="uploadEntity">上传主实体</param>
        /// <param name="optId">操作标记</param>
        /// <param name="relTableName">关联的表名</param>
        /// <param name="shopId">店铺编号</param>
        /// <param name="dataOpeType">数据操作类型</param>
        /// <param name="fieldNames">表中的字段名</param>
        public abstract IList<EntityCustom> GetUploadRelEntity(EntityCustom uploadEntity, int optId, string relTableName, int shopId,
            DataOpeType dataOpeType, params string[] fieldNames);

        /// <summary>
        /// 保存上传成功的结果，返回记录的key
        /// </summary>
        /// <param name="uploadEntity">上传的数据</param>
        /// <param name="optId">操作标记</param>
        /// <param name="shopId">店铺编号</param>
        /// <param name="shopName">店铺名称</param>
        /// <param name="step">上传的最后一步</param>
        public abstract string SaveUploadRs(EntityCustom uploadEntity, int optId, int shopId, string shopName, UploadStep step);

        /// <summary>
        /// 保存上传的结果（失败原因、key和临时数据）
        /// </summary>
        /// <param name="uploadEntity">上传的数据</param>
        /// <param name="optId">操作标记</param>
        /// <param name="shopId">店铺编号</param>
        /// <param name="shopName">店铺名称</param>
        /// <param name="dataOpeType">数据操作类型</param>
        /// <param name="failRs">失败原因以及其他的补充信息</param>
        /// <param name="key">记录的key</param>
        /// <param name="gatherData">临时数据</param>
        public abstract void SaveUploadRs(EntityCustom uploadEntity, int optId, int shopId, string shopName, DataOpeType dataOpeType,
            string failRs, string key, EntityCustom gatherData);

        /// <summary>
        /// 根据key查询店铺的数据
        /// </summary>
        /// <param name="shopId">店铺编号</param>
        /// <param name="key">记录的key</param>
        protected abstract EntityCustom GetEntity(int shopId, string key);

        /// <summary>
        /// 保存采集到的数据（返回null表示不需要处理）
        /// </summary>
        /// <param name="gatherData">一步采集到的数据</param>
        /// <param name="shopId">店铺编号</param>
        /// <param name="key">记录的key</param>
        /// <param name="keyContent">key的操作内容</param>
        public abstract EntityCustom SaveGatherData(EntityCustom gatherData, int shopId, string key, OperateContent keyContent);
    }
}
