namespace Renrafen.Tool.UploadMoGuJie.ViewEntity
{
    /// <summary>
    /// 转换商品明细界面上列表显示的元素实体对象
    /// </summary>
    public class MogujieTransDetailItemViewEntity
    {
        /// <summary>
        /// 项目ID
        /// </summary>
        public int ItemId { get; set; }

        /// <summary>
        /// 项目的图片
        /// </summary>
        public string Photo { get; set; }

        /// <summary>
        /// 项目的名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 项目的价格
        /// </summary>
        public string Price { get; set; }

        /// <summary>
        /// 项目的数量
        /// </summary>
        public string Num { get; set; }

        /// <summary>
        /// 项目的编号
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 分类名称
        /// </summary>
        public string ShopSortNames { get; set; }

        /// <summary>
        /// 是否完整.信息是否有缺失
        /// </summary>
        public bool Integrity { get; set; }

        /// <summary>
        /// 修改的显示的名称
        /// </summary>
        public string ModifyName { get; set; }

        /// <summary>
        /// 移除的显示的名称
        /// </summary>
        public string DeleteName { get; set; }

        /// <summary>
        /// 校验条目执行结果=》系统ID
        /// </summary>
        public int SysId { get; set; }

        /// <summary>
        /// 校验条目执行结果=》店铺的ID
        /// </summary>
        public int ShopId { get; set; }

        /// <summary>
        /// 信息统计
        /// </summary>
        public string Modifyinfo { get; set; }

        /// <summary>
        /// 源平台的商品的展示的地址
        /// </summary>
        public string ShowUrl { get; set; }
    }
}
