namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 实体基类：每个数据库实体把列值存放在自己的自定义实体对象中
    /// </summary>
    public abstract class BaseEntity
    {
        /// <summary>
        /// 内部自定义数据对象
        /// </summary>
        public abstract EntityCustom EntityCustom { get; }
    }
}
